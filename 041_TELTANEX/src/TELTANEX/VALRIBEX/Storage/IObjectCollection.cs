/*
 * Describes a collection of objects keyed by uint address. Objects can be looked up by address, IQ
 * network address, class id or predicate, and the same contents can be read in several orderings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
	public interface IObjectCollection : IEnumerable
	{
		int Count { get; }
		List<Object> Collection { get; }
		void Add( Object o );
		Object this[ uint address ] { get; }
		Object FindByAddress( uint address2Find );
		Object FindByIQAddress( IQNetAddress address2Find );
		IEnumerable<Object> FindObjectByClassId( ushort classId );
		IEnumerable<Object> FindWithPredicate( Predicate<Object> predicate );
		/// <summary>
		/// Returns whether an entry for the address was removed at this level.
		/// </summary>
		bool RemoveAtCurrentLevelUintKey( uint address );
		bool Contains( uint address );
		IEnumerable AddressOrderedCollection { get; }
		IEnumerable Byte0OrderedCollection { get; }
		IEnumerable Byte1OrderedCollection { get; }
		IEnumerable Byte2OrderedCollection { get; }
		IEnumerable InsertOrderedCollection { get; }
		IEnumerable NameOrderedCollection { get; }
		void Dispose();
	}
}
