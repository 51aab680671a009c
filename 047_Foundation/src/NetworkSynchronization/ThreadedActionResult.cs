using System;

namespace NetworkSynchronization
{
	/// <summary>
	/// One outcome recorded by a threaded action; the defaults are a successful, informational result.
	/// </summary>
	public class ThreadedActionResult
	{
		public enum Codes
		{
			Success,
			Exception,
			ApplicationBranchFault,
		}

		public enum Severity
		{
			Info,
			Warning,
			Error,
		}

		public Codes Code { get; set; }

		public Severity SeverityLevel { get; set; }

		public String Message { get; set; }

		public Exception Error { get; set; }

		public override String ToString()
		{
			return String.Format("{0} {1}: {2}", SeverityLevel, Code, Error != null ? Error.ToString() : Message);
		}
	}
}
