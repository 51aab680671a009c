/*
 * Remembers, per array key, which rack bandpass each speaker bandpass was linked to, and later
 * reapplies those links to circuits for the same key. Store flattens every circuit and bandpass
 * pair into one static list, tagged with the key, circuit index, bandpass index, speaker and
 * bandpass type. Restore looks up entries by all of these and re-associates the matches, then
 * publishes one amplify event for the rack devices involved. The list persists until Clear, so
 * Store must run before Restore. Exceptions are swallowed silently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Storage;


namespace PMComponents
{
	internal class CircuitAssociationsCacheData
	{
		public IVenueElementKey Key { get; private set; }
		public IReadOnlyList<ICircuit> Circuits { get; private set; }
		public bool IsMapped  { get; private set; }

		/// <summary>
		/// IsMapped only affects Restore, where it lets the paired VPL153 and VPL154 models count
		/// as the same speaker.
		/// </summary>
		public CircuitAssociationsCacheData(IVenueElementKey key, List<ICircuit> circuits, bool isMapped = false)
		{
			Key = key; Circuits = circuits; IsMapped = isMapped; 
		}
	}

	internal class CircuitAssociationsCacheHelper
	{
		private class CircuitAssociation
		{
			public IVenueElementKey ArrayKey { get; private set; }
			public SpeakerModel Speaker { get; private set; }
			public BandpassChannelTypes Type { get; private set; }
			public int CIdx { get; private set; }
			public int BIdx { get; private set; }
			public RackBandpass RackBandpass { get; private set; }

			public CircuitAssociation(IVenueElementKey arrayKey, SpeakerModel speaker, BandpassChannelTypes type, int cIdx, int bIdx, RackBandpass rackBandpass)
			{
				ArrayKey = arrayKey; Speaker = speaker; Type = type; CIdx = cIdx; BIdx = bIdx; RackBandpass = rackBandpass;
			}
		}

		/// <summary>
		/// Shared by all callers; storing the same key twice adds duplicate entries, and Restore's
		/// Find uses the first one.
		/// </summary>
		private static List<CircuitAssociation> _circuitAssociation = new List<CircuitAssociation>();

		private static bool Contains(IVenueElementKey key)
		{
			// Keys of an interface type are compared by reference, so Restore needs the same key
			// object that was stored.
			return _circuitAssociation.Any(c => c.ArrayKey == key);
		}

		public static void Clear()
		{
			_circuitAssociation.Clear();
		}

		public static void Store(params CircuitAssociationsCacheData[] data)
		{
			try
			{
				if (data != null)
				{
					foreach (CircuitAssociationsCacheData d in data)
					{
						// A failure inside one array keeps the entries already added for it and
						// moves on to the next data item.
						try
						{
						IVenueElementKey key = d.Key;
						IReadOnlyList<ICircuit> circuits = d.Circuits;

						// A null list or null first circuit skips the array; an empty list throws
						// on index 0 and is caught below.
						if (circuits?[0] != null)
						{
							for (int cIdx = 0; cIdx < circuits.Count; cIdx++)
							{
								for (int bIdx = 0; bIdx < circuits[cIdx].Bandpasses.Count; bIdx++)
								{
									// Every circuit is assumed to be a SpeakerCircuit; any other
									// type ends the store of this array through the catch.
									SpeakerCircuit spCirc = circuits[cIdx] as SpeakerCircuit;
									IBandpass band = circuits[cIdx].Bandpasses[bIdx];
									CircuitAssociation assoc = new CircuitAssociation(key, spCirc.SpeakerModel, band.Type, cIdx, bIdx, (band.AssociatedBandpass as RackBandpass));
									_circuitAssociation.Add(assoc);
								}
							}
						}
						}
						catch (Exception) { }
					}
				}
			}
			catch (Exception) { }
		}
			
		public static void Restore(params CircuitAssociationsCacheData[] data)
		{
			try
			{
				if (data != null)
				{
					foreach (CircuitAssociationsCacheData input in data)
					{
						// Keys with no stored entries are skipped entirely and publish no event.
						if (Contains(input.Key))
						{
							List<IVenueElementKey> amplifyEvents = new List<IVenueElementKey>();
							IVenueElementKey arrayKey = input.Key;
							IReadOnlyList<ICircuit> circuits = input.Circuits;

							for (int cIdx = 0; cIdx < circuits.Count; cIdx++)
							{
								SpeakerCircuit spCirc = circuits[cIdx] as SpeakerCircuit;
								if (spCirc == null) continue;
								for (int bIdx = 0; bIdx < circuits[cIdx].Bandpasses.Count; bIdx++)
								{
									// Entries match by position as well, e.g. circuit 1, bandpass
									// 0 only matches a stored entry with CIdx 1, BIdx 0 and the
									// same type.
									CircuitAssociation circuitData = _circuitAssociation.Find(a => a.ArrayKey == arrayKey &&
										 CompareSpeaker(a.Speaker, spCirc.SpeakerModel, input.IsMapped) && a.Type == spCirc.Bandpasses[bIdx].Type &&
										 a.CIdx == cIdx && a.BIdx == bIdx);

									if (circuitData != null)
									{
										RackBandpass rackBand = circuitData.RackBandpass;
										SpeakerArrayHelpers.AssociateBandpasses(circuits[cIdx].Bandpasses[bIdx] as SpeakerBandpass, rackBand);
										if (rackBand != null)
										{
											amplifyEvents.Add(rackBand.DeviceKey);
										}
									}
								}
							}

							// Distinct collapses devices shared by several bandpasses, e.g. two
							// bandpasses on one amplifier yield one key.
							SpeakerArrayHelpers.PublishAmplifyEvent(amplifyEvents.Distinct());
						}
					}
				}
			}
			catch (Exception) { }
		}

		private static bool CompareSpeaker(SpeakerModel s1, SpeakerModel s2, bool isMapped)
		{
			bool isMatch = false;
			// With isMapped false only equal models match.
			if (s1 == s2)
			{
				isMatch = true;
			}
			else if (isMapped && s1.Model == Model.VPL153 && s2.Model == Model.VPL154)
			{
				isMatch = true;
			}
			else if(isMapped && s1.Model == Model.VPL154 && s2.Model == Model.VPL153)
			{
				isMatch = true;
			}

			return isMatch;
		}
	}
}
