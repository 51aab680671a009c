/*
 * Keeps, under one reader-writer lock, a map from device and channel to filter number and to the
 * EQ parameter feeding that filter (group item key, curve index, parameter index). Cache rebuilds
 * the entries of every device found in the band mapping built from the given bandpasses, matching
 * parameters to bands by PrimarySVKey. Get returns one channel's filter map. Add and Contains use
 * _value without locking and rely on their caller holding the lock.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Graphs;
using TELTANEX.VALRIBEX.Storage;

namespace PMComponents.CacheManager
{
	/// <summary>
	/// A cache of EQ Band to Device mappings the largest set of which will only ever be as large as there are EQ Bands in the venue.
	/// </summary>
	internal class EQCache
	{
		// dev key => ch number => filter num => mapping;
		Dictionary<IVenueElementKey, Dictionary<int, Dictionary<int, EQCacheValue>>> _value = new Dictionary<IVenueElementKey, Dictionary<int, Dictionary<int, EQCacheValue>>>();
		/// <summary>
		/// Cache and Clear take this lock for writing and Get for reading, so a lookup cannot run
		/// during a rebuild.
		/// </summary>
		readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim();
		public void Cache(IEnumerable<IBandpass> bandpasses, Dictionary<System.Guid, Dictionary<int, PEQ_Params[]>> eqData)
		{
			_lock.EnterWriteLock();
			try
			{
				// With no EQ data the call returns before removing anything, so existing mappings
				// are kept as they are.
				if (eqData == null || eqData.Count == 0)
				{
					return;
				}
				var mapping = new Dictionary<Storage.Band.BandGroupIndex, BandGroup>();
				EQGraphSetupHelper.PopulateEQBandData(bandpasses, mapping);

				if (mapping.Count == 0)
				{
					return;
				}

				//get the devices back out that may be affected
				var tmpKeys = new HashSet<IVenueElementKey>();
				foreach (var key in mapping.Keys)
				{
					tmpKeys.Add(key.DeviceKey);
				}

				// Every device in the mapping loses all its cached channels first, even if none of
				// its bands match later, so a rebuild replaces that device's entries instead of
				// merging with them.
				foreach (var temp in tmpKeys)
				{
					if (_value.ContainsKey(temp)) _value.Remove(temp);
				}

				var groupItemKeysList = new List<System.Guid>();
				groupItemKeysList.AddRange(eqData.Keys);

				foreach (var groupItemKey in groupItemKeysList)
				{
					var curveDataDict = eqData[groupItemKey];
				   if (curveDataDict == null || curveDataDict.Count == 0)
					{
						continue;
					}
					var curveDataDictKeys = new List<int>();
					curveDataDictKeys.AddRange(curveDataDict.Keys);
					foreach (var curveIndex in curveDataDictKeys)
					{
						var curveParameters = curveDataDict[curveIndex];
						if (curveParameters == null || curveParameters.Length == 0)
						{
							continue;
						}

						// This set is reset for each curve, so within one curve each band group
						// receives at most one parameter. For example, if parameter 0 matches the
						// band at index 3 in the group for device D, channel 1, then filter 3 of
						// D/1 records (groupItemKey, curve, 0), and later parameters of that curve
						// skip that group.
						var updatedGroups = new HashSet<Storage.Band.BandGroupIndex>();
						for (var paramIndex = 0; paramIndex < curveParameters.Length; paramIndex++)
						{
							var parameter = curveParameters[paramIndex];
							foreach (var grpKey in mapping.Keys)
							{
								if (updatedGroups.Contains(grpKey))
								{
									continue;
								}

								var bandgroup = mapping[grpKey];
								// The break below places each parameter in only the first matching
								// group, in the mapping's enumeration order.
								var targetBand = bandgroup.FirstOrDefault(b => b.PEQCurveParameters.PrimarySVKey == parameter.PrimarySVKey);
								if (targetBand != null)
								{
									var filter = bandgroup.IndexOf(targetBand);
									Add(grpKey.DeviceKey, grpKey.ChannelNumber, filter, groupItemKey, curveIndex, paramIndex);
									updatedGroups.Add(grpKey);
									break;
								}
							}
						}
					}
				}
			}
			finally
			{
				_lock.ExitWriteLock();
			}
		}

		public void Clear()
		{
			_lock.EnterWriteLock();
			try
			{
				_value.Clear();
			}
			finally
			{
				_lock.ExitWriteLock();
			}
		}

		public Dictionary<int, EQCacheValue> Get(Storage.Band.BandGroupIndex key)
		{
			_lock.EnterReadLock();
			try
			{
				// A null key, or a device or channel that is not cached, yields null rather than
				// an empty dictionary.
				Dictionary<int, EQCacheValue> ret = null;
				if (key is not null && Contains(key))
				{
					ret = _value[key.DeviceKey][key.ChannelNumber];
				}
				return ret;
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}


		/// <summary>
		/// Creates the device and channel levels on demand. A later mapping for the same filter
		/// overwrites the earlier one, so the last group item processed wins.
		/// </summary>
		private void Add(IVenueElementKey deviceKey, int channel, int filter, System.Guid groupItemKey, int curveIndex, int paramIndex)
		{
			if (!_value.TryGetValue(deviceKey, out var channelsDict))
			{
				channelsDict = new Dictionary<int, Dictionary<int, EQCacheValue>>();
				_value.Add(deviceKey, channelsDict);
			}
			if (!channelsDict.TryGetValue(channel, out var filtersDict))
			{
				filtersDict = new Dictionary<int, EQCacheValue>();
				channelsDict.Add(channel, filtersDict);
			}
			filtersDict[filter] = new EQCacheValue
			{
				GroupItemKey = groupItemKey,
				CurveIndex = curveIndex,
				ParamIndex = paramIndex
			};
		}

		private bool Contains(Storage.Band.BandGroupIndex key)
		{
			return _value.TryGetValue(key.DeviceKey, out var channelsDict) && channelsDict.ContainsKey(key.ChannelNumber);
		}
	}

	/// <summary>
	/// Points at one parameter: the group item key in the EQ data, the curve index under it, and
	/// the position in that curve's array.
	/// </summary>
	public class EQCacheValue
	{
		public System.Guid GroupItemKey { get; set; }
		public int CurveIndex { get; set; }
		public int ParamIndex { get; set; }
	}
}
