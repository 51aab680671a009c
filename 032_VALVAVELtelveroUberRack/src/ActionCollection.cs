using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Storage
{
	/// <summary>The actions of a venue recall, or the ones a device offers, in order.</summary>
	public class ActionCollection
	{
		private List<Action> _Collection = new List<Action>();

		public List<Action> Collection
		{
			get { return _Collection; }
		}

		public int Count
		{
			get { return _Collection.Count; }
		}

		public void Add(Action action)
		{
			_Collection.Add(action);
		}

		public void Clear()
		{
			_Collection.Clear();
		}
	}
}
