using System.Collections.Generic;
using Foundation;

namespace AccessControl
{
    /// <summary>
    /// The access control session of a venue that uses the older access control (its file holds
    /// DataAccessControl): whether access control is on, the user of the session and the GUI
    /// functions that user may use. With access control off every function is allowed.
    /// </summary>
    public class Session
    {
        private readonly HashSet<GuiFunctionIndexes> _allowed;

        public Session(bool isAccessControlEnabled, string userName, IEnumerable<GuiFunctionIndexes> allowedGuiFunctions)
        {
            IsAccessControlEnabled = isAccessControlEnabled;
            UserName = userName;
            _allowed = new HashSet<GuiFunctionIndexes>(allowedGuiFunctions);
        }

        public bool IsAccessControlEnabled { get; private set; }

        public string UserName { get; private set; }

        /// <summary>The session's user.</summary>
        public AccessControlUser CurrentUser
        {
            get { return new AccessControlUser(UserName); }
        }

        public bool IsAllowedGuiFunction(GuiFunctionIndexes function)
        {
            return !IsAccessControlEnabled || _allowed.Contains(function);
        }
    }
}
