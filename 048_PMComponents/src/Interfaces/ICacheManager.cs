/*
 * EQ mapping cache: store mappings built from bandpasses and EQ data, look one up by band group
 * index, or clear them all.
 */
using System.Collections.Generic;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.CacheManager;

namespace PMComponents.Interfaces
{
	public interface ICacheManager
	{
		void CacheEQMapping(IEnumerable<IBandpass> bandpasses, Dictionary<System.Guid, Dictionary<int, PEQ_Params[]>> eqData);
		bool TryGetEQCache(Storage.Band.BandGroupIndex key, out Dictionary<int, EQCacheValue> value);
		void ClearEQCache();
	}
}
