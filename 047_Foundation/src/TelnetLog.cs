namespace Foundation
{
    /// <summary>
    /// The diagnostic log of asserts and failures. An assert that does not hold is logged; it does
    /// not stop the program. Lines go to the application log (HLogger).
    /// </summary>
    public static class TelnetLog
    {
        private const string Component = "TelnetLog";

        /// <summary>
        /// True when diagnostic lines are written (the application log takes debug lines).
        /// </summary>
        public static bool Enabled
        {
            get { return HLogger.WillLog(HLogger.Severity.Debug); }
        }

        public static bool Logging(TelnetLogCategory category)
        {
            return Enabled;
        }

        public static void Log(TelnetLogCategory category, string message)
        {
            if (Logging(category))
            {
                HLogger.Debug(category + ": " + message, Component);
            }
        }

        public static void Assert(bool condition)
        {
            Assert(condition, null);
        }

        public static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                HLogger.Error("Assertion failed: " + message, Component);
            }
        }

        public static void Fail(string message)
        {
            HLogger.Error("Failure: " + message, Component);
        }

        /// <summary>The two-part form (as Debug.Fail): the failure and its detail are both logged.</summary>
        public static void Fail(string message, string detailMessage)
        {
            HLogger.Error("Failure: " + message + System.Environment.NewLine + detailMessage, Component);
        }
    }
}
