
/*
 * Holds one process-wide flag in a static field, readable and writable without an instance.
 */
namespace TELTANEX.VALRIBEX.Storage
{
	public static class RefactorStatics
	{
		private static bool _secondSAAttachingToHiQnetListener;
		public static bool SecondSAAttachingToHiQnetListener
		{
			get { return _secondSAAttachingToHiQnetListener; }
			set { _secondSAAttachingToHiQnetListener = value; }
		}

	}
}
