/*
 * Copies the five filter slots of filter bank n from FileIO.FltsArray into the caller's parallel
 * arrays, each of which needs at least five elements, and reports that bank's enable-all button
 * state through bSet.
 */
using LACModel;
using LACUtilities;

namespace PMComponents
{
    public static class LACFilterExtension
    {
        public static void GetFiltersN(this FileIO FileIO, int n, bool[] enable, string[] type, int[] freq, double[] gain, double[] q, double[] slope, out bool bSet)
        {
            filter[,] strut = FileIO.FltsArray;
            for (int i = 0; i < 5; i++)
            {
                enable[i] = strut[n, i].enable;
                type  [i] = strut[n, i].type;
                freq  [i] = strut[n, i].freq;
                gain  [i] = strut[n, i].gain;
                q     [i] = strut[n, i].q;
                slope [i] = strut[n, i].slope;
            }
            bSet = FileIO.bEnableAllBtn[n];
        }
    }
}
