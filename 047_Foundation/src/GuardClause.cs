using System;

namespace Foundation
{
    /// <summary>
    /// Checks the arguments a constructor or method was given: none may be null.
    /// </summary>
    public static class GuardClause
    {
        /// <summary>
        /// Throws ArgumentNullException naming the caller and the position of the first null
        /// argument.
        /// </summary>
        public static void Confirm(string caller, params object[] arguments)
        {
            if (arguments == null)
            {
                throw new ArgumentNullException(nameof(arguments), caller + ": no arguments given");
            }
            for (int i = 0; i < arguments.Length; i++)
            {
                if (arguments[i] == null)
                {
                    throw new ArgumentNullException("argument " + (i + 1), caller + ": argument " + (i + 1) + " of " + arguments.Length + " is null");
                }
            }
        }
    }
}
