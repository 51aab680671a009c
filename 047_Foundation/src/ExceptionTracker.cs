using System;

namespace Foundation
{
    /// <summary>
    /// Records an exception the application caught and carried on from: it is written to the
    /// application log with its stack and inner exceptions.
    /// </summary>
    public static class ExceptionTracker
    {
        public static void Send(Exception ex)
        {
            HLogger.Error(HLogger.FormatException(ex), "ExceptionTracker");
        }
    }
}
