/*
 * Typed list of CurveContainer items built on CollectionBase; the indexer, Add, IndexOf and Insert
 * cast through the untyped List so a graph can hold and serialize its curves.
 */
using System;
using System.Collections;



namespace VALVAVEL.telvero.UberRack
{
	[Serializable]
	public class CurveCollection : CollectionBase
	{
		public CurveContainer this [ int index ]
		{
			get { return (CurveContainer)List[index]; }
		}


		public void Add ( CurveContainer curve )
		{
			List.Add( curve );
		} // Add()

		public int IndexOf ( CurveContainer curve )
		{
			return List.IndexOf( curve );
		} // IndexOf()

		public void Insert ( int index, CurveContainer curve )
		{
			List.Insert( index, curve );
		} // Insert()
	}
}
