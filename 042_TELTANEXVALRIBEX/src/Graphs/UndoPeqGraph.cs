namespace TELTANEX.VALRIBEX.Graphs {
	using Foundation;
	using Utilities;
	
	/// <summary>
	/// A command for frequency/gain graphs whose undo and redo are not available.
	/// </summary>
	public class UndoPeqGraph : ICommand {
		/// <summary>
		/// Constructor.
		/// </summary>
		public UndoPeqGraph(TeltaNexEQGraph oldGraph, TeltaNexEQGraph newGraph) {

		}

		/// <summary>
		/// Redo the command. Tells the user that redo is not available.
		/// </summary>
		public bool Execute() {
			Dialog<Answer> dialog = new Dialog<Answer>(DialogType.OK, "Redo Not Available", "Redo is not available for Frequency/Gain graphs", Answer.OK);
			// Reports success even though nothing is restored, so the caller treats the redo as
			// having completed.
			return true;
		}

		/// <summary>
		/// Undo the execution. Tells the user that undo is not available.
		/// </summary>
		public bool Unexecute() {
			// The constructor arguments are not kept, so there is no earlier graph state to return
			// to here.
			Dialog<Answer> dialog = new Dialog<Answer>(DialogType.OK, "Undo Not Available", "Undo is not available for Frequency/Gain graphs", Answer.OK);
			// Reports success regardless, matching Execute.
			return true;
		}
	}
}
