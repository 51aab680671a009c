/*
 * Passes received state-variable values to IQMessaging's receive events, either at once or after a
 * delay. The two Add methods decide per call, through Holding, whether to raise the event now or
 * to store the values. Stored values are grouped by destination, source and flags, and within a
 * group by ID (and by object address for object sets), so a later value with the same ID replaces
 * an earlier one. Flush hands everything stored to the same events in one batch per group.
 * Subclasses change the policy by overriding Holding.
 */
namespace TELTANEX.VALRIBEX.Networking {
	using System;
	using System.Collections.Generic;
	using Foundation.Interfaces;
	using Utilities;

	/// <summary>
	/// Holds the meter values (unguaranteed SV sets) IQMessaging receives while it throttles, the
	/// newest value of each state variable only, until ProcessSVsIntoStorage passes them to the
	/// receive events in one batch per sender. Without throttling, values go on at once.
	/// </summary>
	public class SVAggregator : IDisposable {
		protected IQMessaging _messaging;
		private object _lock = new object();
		/// <summary>
		/// Held plain SV sets: the key is (Dest, Src, Flags) as passed in, and the value maps an SV
		/// ID to its newest value. For example, SV 5 set to a and then to b under the same key
		/// leaves only b.
		/// </summary>
		private Dictionary<Tuple<IQNetAddress, IQNetAddress, ushort>, Dictionary<ushort, SV_DATA_VAL>> _svs = new Dictionary<Tuple<IQNetAddress, IQNetAddress, ushort>, Dictionary<ushort, SV_DATA_VAL>>();
		/// <summary>
		/// Held object SV sets: the same key, then the object address, then the SV ID. Each object
		/// keeps only its newest value per ID.
		/// </summary>
		private Dictionary<Tuple<IQNetAddress, IQNetAddress, ushort>, Dictionary<uint, Dictionary<ushort, SV_DATA_VAL>>> _objSvs = new Dictionary<Tuple<IQNetAddress, IQNetAddress, ushort>, Dictionary<uint, Dictionary<ushort, SV_DATA_VAL>>>();

		public SVAggregator(IQMessaging messaging) {
			_messaging = messaging;
		}

		public void AddReceiveMultiSvSet(SV_DATA_VAL[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
			// Holding is read before the lock is taken. When it returns false, the values go
			// straight to the event with no copy kept.
			if (!Holding()) {
				_messaging.RaiseReceiveMultiSvSet(SVs, Dest, Src, Flags);
				return;
			}
			lock (_lock) {
				Dictionary<ushort, SV_DATA_VAL> held = Get(_svs, Tuple.Create(Dest, Src, Flags));
				foreach (SV_DATA_VAL sv in SVs)
					held[sv.ID] = sv;
			}
		}

		public void AddReceiveMultiObjectSvSet(OBJ_SV_LIST[] SVs, IQNetAddress Dest, IQNetAddress Src, ushort Flags) {
			if (!Holding()) {
				_messaging.RaiseReceiveMultiObjectSvSet(SVs, Dest, Src, Flags);
				return;
			}
			lock (_lock) {
				Dictionary<uint, Dictionary<ushort, SV_DATA_VAL>> objects = Get(_objSvs, Tuple.Create(Dest, Src, Flags));
				foreach (OBJ_SV_LIST obj in SVs) {
					Dictionary<ushort, SV_DATA_VAL> held = Get(objects, obj.ObjAddress);
					foreach (SV_DATA_VAL sv in obj.SvList)
						held[sv.ID] = sv;
				}
			}
		}

		/// <summary>Whether values wait for ProcessSVsIntoStorage.</summary>
		protected virtual bool Holding() {
			return _messaging.IsThrottlingSVs;
		}

		public void ProcessSVsIntoStorage() {
			Flush();
		}

		/// <summary>Passes on what is held; false when nothing was.</summary>
		protected bool Flush() {
			Dictionary<Tuple<IQNetAddress, IQNetAddress, ushort>, Dictionary<ushort, SV_DATA_VAL>> svs;
			Dictionary<Tuple<IQNetAddress, IQNetAddress, ushort>, Dictionary<uint, Dictionary<ushort, SV_DATA_VAL>>> objSvs;
			// Both dictionaries are swapped for empty ones under the lock, and the events are
			// raised after it is released. Handlers therefore run without the lock, and values
			// that arrive meanwhile go into the new dictionaries for the next flush.
			lock (_lock) {
				svs = _svs;
				objSvs = _objSvs;
				_svs = new Dictionary<Tuple<IQNetAddress, IQNetAddress, ushort>, Dictionary<ushort, SV_DATA_VAL>>();
				_objSvs = new Dictionary<Tuple<IQNetAddress, IQNetAddress, ushort>, Dictionary<uint, Dictionary<ushort, SV_DATA_VAL>>>();
			}
			foreach (var batch in svs)
				_messaging.RaiseReceiveMultiSvSet(new List<SV_DATA_VAL>(batch.Value.Values).ToArray(), batch.Key.Item1, batch.Key.Item2, batch.Key.Item3);
			foreach (var batch in objSvs) {
				// Each held object becomes one OBJ_SV_LIST that carries its newest values, and all
				// objects under one key go out in a single event.
				List<OBJ_SV_LIST> list = new List<OBJ_SV_LIST>();
				foreach (var obj in batch.Value) {
					OBJ_SV_LIST o = new OBJ_SV_LIST();
					o.ObjAddress = obj.Key;
					o.SvList = new List<SV_DATA_VAL>(obj.Value.Values).ToArray();
					list.Add(o);
				}
				_messaging.RaiseReceiveMultiObjectSvSet(list.ToArray(), batch.Key.Item1, batch.Key.Item2, batch.Key.Item3);
			}
			// Counts keys, not values. One held group from one sender already makes the result
			// true.
			return svs.Count + objSvs.Count > 0;
		}

		private static V Get<K, V>(Dictionary<K, V> d, K key) where V : new() {
			V v;
			// On a miss, creates an empty V and stores it under the key, so the caller can fill it
			// in place.
			if (!d.TryGetValue(key, out v))
				d[key] = v = new V();
			return v;
		}

		/// <summary>Drops what is still held.</summary>
		public void Dispose() {
			// Held values are discarded without being raised.
			lock (_lock) {
				_svs.Clear();
				_objSvs.Clear();
			}
		}
	}
}
