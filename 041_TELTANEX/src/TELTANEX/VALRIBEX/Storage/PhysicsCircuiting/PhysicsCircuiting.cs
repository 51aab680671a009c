/*
 * Splits a total speaker count into per-circuit sizes. FindCircuiting fills circuits of the given
 * size and puts any remainder in a final, smaller circuit. SmoothCircuitsIfNeeded can instead
 * spread the count evenly when the first and last sizes differ by two or more.
 */
using Foundation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELTANEX.VALRIBEX.Storage.PhysicsCircuiting
{
    public class PhysicsCircuiting
    {
        public PhysicsCircuiting()
        {
        }

        public List<int> FindCircuiting(int speakersPerCircuit, int totalSpeakerCount)
        {
            List < int> results = MaxOpenChannels(speakersPerCircuit, totalSpeakerCount);

            return results;
        }

        private List<int> MaxOpenChannels(int speakerPerCircuit, int totalSpeakerCount)
        {
            List<int> results = new List<int>();
            TelnetLog.Assert(speakerPerCircuit > 0);

            // Strict greater-than leaves an exact final circuit to the remainder check: 10 at 4
            // per circuit gives [4, 4, 2], while 8 gives [4, 4]. A total of zero gives an empty
            // list.
            while (totalSpeakerCount > speakerPerCircuit && speakerPerCircuit > 0)
            {
                results.Add(speakerPerCircuit);
                totalSpeakerCount -= speakerPerCircuit;
            }

            if (totalSpeakerCount > 0)
                results.Add(totalSpeakerCount);

            return results;
        }

        private void SmoothCircuitsIfNeeded(int speakerCount, List<int> allocations)
        {
            // Expects a non-empty list in descending order. For 10 speakers as [4, 4, 2], each
            // share of 3.333 carries its fraction forward, giving 3, 3, 4, then [4, 3, 3].
            if (allocations[0] >= allocations [allocations.Count - 1] + 2)
            {
                double share = (double)speakerCount / (double)allocations.Count;
                double residue = 0;
                for (int i = 0; i < allocations.Count; i++)
                {
                    // The 0.001 keeps floating-point error from truncating a whole unit.
                    double a = share + residue + 0.001;
                    int b = (int)a;
                    allocations[i] = b;
                    residue = a - b;
                }
                allocations.Sort();
                allocations.Reverse();
            }
        }

    }
}
