namespace HousesOfTalvitra.VALRIBEX.AuxDLL
{
    /// <summary>
    /// Codes of the native AUX library that the product catalogue carries (its DLL is not part of
    /// this tree; only the codes PM compares against are here).
    /// </summary>
    public static class AUXNative
    {
        /// <summary>
        /// A product's type code. DN_PRODTYP_NONE, the default, is any product the catalogue gives
        /// no code (placeholder: the native table of codes is not in the tree).
        /// </summary>
        public enum DN_Product
        {
            DN_PRODTYP_NONE,
            DN_PRODTYP_FLT
        }
    }
}
