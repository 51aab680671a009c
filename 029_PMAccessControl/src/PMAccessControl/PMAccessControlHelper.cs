/*
 * Decides whether the GUI may offer a function, using the user held by
 * PMAccessControlManager.Instance. With no manager the answer is no. With no current user
 * everything is allowed. Otherwise the user's permission tree decides.
 */
namespace PMAccessControl
{
    using AccessControl;

    public static class PMAccessControlHelper
    {
        public static bool IsGUIFunctionAllowed(PMAccessFunctions function)
        {
            bool bAllowed = false;
            PMAccessControlManager pmacm = PMAccessControlManager.Instance;

            if (pmacm != null)
            {
                if (pmacm.CurrentUser == null)
                {
                    bAllowed = true;
                }
                else if (IsAccessControlEnabled)
                {
                    bAllowed = pmacm.CurrentUser.UserPermissions.IsPermissionAllowed(function);
                }
            }

            return bAllowed;
        }

        public static bool IsAccessControlEnabled
        {
            get
            {
                PMAccessControlManager pmacm = PMAccessControlManager.Instance;
                // True only when a manager, a user and that user's permissions all exist, so a
                // logged-in user without permissions gets false from IsGUIFunctionAllowed.
                if (pmacm != null && pmacm.CurrentUser != null && pmacm.CurrentUser.UserPermissions != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
