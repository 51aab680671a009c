/*
 * Wraps a single EQCache behind ICacheManager. Caching passes on only the SpeakerBandpass items. A
 * lookup succeeds only when a non-null, non-empty filter map exists for the key.
 */
using System.Collections.Generic;
using System.Linq;
using PMComponents.Interfaces;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents.CacheManager
{
	internal class CacheManager : ICacheManager
	{
		private EQCache _eqCache = new EQCache();

		public void CacheEQMapping(IEnumerable<IBandpass> bandpasses, Dictionary<System.Guid, Dictionary<int, PEQ_Params[]>> eqData)
		{
			_eqCache.Cache(bandpasses.OfType<SpeakerBandpass>(), eqData);
		}

		public bool TryGetEQCache(Storage.Band.BandGroupIndex key, out Dictionary<int, EQCacheValue> value)
		{
			value = _eqCache.Get(key);
			return (value != null && value.Count > 0);
		}

		public void ClearEQCache()
		{
			_eqCache.Clear();
		}
	}
}
