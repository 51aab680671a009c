using System;

namespace Utilities.Exceptions
{
    /// <summary>
    /// Thrown when part of a file being imported (a venue's devices) cannot be read in.
    /// </summary>
    public class ImportFailureException : Exception
    {
        public ImportFailureException(string message) : base(message)
        {
        }
    }
}
