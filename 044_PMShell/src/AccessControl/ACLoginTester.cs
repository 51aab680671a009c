namespace AccessControl.TestObjects
{
    /// <summary>
    /// Login details an automated test run gives in place of the login dialog.
    /// </summary>
    public static class ACLoginTester
    {
        /// <summary>True while a test run has given a user name and password.</summary>
        public static bool HasCredentails { get; set; }
    }
}
