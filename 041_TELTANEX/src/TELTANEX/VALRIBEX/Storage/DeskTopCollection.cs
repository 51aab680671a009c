/*
 * Holds named desktop objects in one shared dictionary, which callers create with CreateInstance
 * and drop with DestroyInstance.
 */
using System.Collections;

namespace TELTANEX.VALRIBEX.Storage
{

	/// <summary>
	/// Summary description for DeskTops.
	/// </summary>
	public class DeskTopCollection : DictionaryBase
	{

		#region "Instance handling"

		private static DeskTopCollection instance;

		public static void CreateInstance()
		{
			if(instance == null)
			{
				instance = new DeskTopCollection();
			}
		}

		public static void DestroyInstance()
		{
			instance = null;
		}
 
		#endregion
		      
		public static DeskTopCollection Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Every object's indexer reads and writes the static shared dictionary rather than its
		/// own, and an unknown name reads as null.
		/// </summary>
		public object this[string name]
		{
			get 
			{
				return instance.Dictionary[name];
			}

			set 
			{
				instance.Dictionary[name] = value;
			}
		
		}
	}
}
