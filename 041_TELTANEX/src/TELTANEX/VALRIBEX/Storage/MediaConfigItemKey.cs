/*
 * Wraps a Guid as a media config item key, either generated fresh or parsed from a string, with
 * blank or unparsable strings falling back to a new random Guid. Equality and hashing both follow
 * the Guid alone, and ToString output can be parsed back by the string constructor.
 */
namespace TELTANEX.VALRIBEX.Storage 
{
    public sealed class MediaConfigItemKey : Foundation.Interfaces.IMediaConfigItemKey
    {
        #region Private Fields
        private System.Guid _guidKey = System.Guid.Empty;
        #endregion

        #region Properties
        public System.Guid Guid
        {
            get
            {
                return this._guidKey;
            }
        }
        #endregion

        #region Constructors
        public MediaConfigItemKey()
        {
            this._guidKey = System.Guid.NewGuid();
        }
        public MediaConfigItemKey(string guid)
        {
            this.ParseKey(guid);
        }
        #endregion

        #region Public Methods
        public override string ToString()
        {
            return this._guidKey.ToString();
        }
        /// <summary>
        /// Matches any object implementing the key interface, not just this class; null or other
        /// types give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            Foundation.Interfaces.IMediaConfigItemKey castObj = obj as Foundation.Interfaces.IMediaConfigItemKey;
            if (castObj == null)
                return false;
            return this._guidKey.Equals(castObj.Guid);
        }
        public override int GetHashCode()
        {
            return this._guidKey.GetHashCode();
        }
        #endregion

        #region Private Methods
        private void ParseKey(string key)
        {
            // Two keys built from the same bad string, such as "abc", each get a different random
            // Guid and so are unequal.
            if (string.IsNullOrWhiteSpace(key) || !System.Guid.TryParse(key, out this._guidKey))
            {
                this._guidKey = System.Guid.NewGuid();
            }
        }
        #endregion
    }
}
