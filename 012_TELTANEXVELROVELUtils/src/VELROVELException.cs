using System;
using System.Diagnostics;

namespace TELTANEX.VELROVEL.Utils
{
    /// <summary>Central handler for exceptions the wireless model catches: it logs them.</summary>
    public static class VELROVELException
    {
        public static void HandleException(Exception ex)
        {
            Trace.WriteLine("VELROVEL: " + ex);
        }
    }
}
