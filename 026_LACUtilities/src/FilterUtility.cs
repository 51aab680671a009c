/*
 * Resets one filter's settings in place to the defaults for its band position, with band 4's
 * frequency chosen by isSRX and an optional slope pass afterwards.
 */
using System;

namespace LACUtilities
{
  public static class FilterUtility
  {
    public static void ResetToDefault(Int32 index, ref filter indFilter, Boolean isSRX, Boolean evaluateSlope = true)
    {
      indFilter.enable = false;
      indFilter.gain = 0;
      indFilter.q = 4;
      indFilter.bLinkGain = false;
      indFilter.slope = 4;
      // Shared values were set above, so each case only sets type, frequency and link flags;
      // bLinkGain is turned back on only for bands 0 and 4, and any index outside 0 to 4, negative
      // included, falls to the default case.
      switch (index)
      {
        case 0:
          {
            indFilter.type = "LPSh1";
            indFilter.freq = 1000;
            indFilter.bLink = true;
            indFilter.bLinkGain = true;
          }
          break;
        case 1:
          {
            indFilter.type = "PEQ";
            indFilter.freq = 3000;
            indFilter.bLink = false;
          }
          break;
        case 2:
          {
            indFilter.type = "PEQ";
            indFilter.freq = 6300;
            indFilter.bLink = false;
          }
          break;
        case 3:
          {
            indFilter.type = "PEQ";
            indFilter.freq = 12000;
            indFilter.bLink = true;
          }
          break;
        case 4:
          {
            indFilter.type = "HPSh2";
            //Keep in mind this is just a default, and can goto 20,000 if the user takes their time.
            indFilter.freq = isSRX ? 20000 : 6300;
            indFilter.bLink = true;
            indFilter.bLinkGain = true;
          }
          break;
        default:
          {
            indFilter.type = "PEQ";
            indFilter.freq = 1000;
            indFilter.bLink = true;
          }
          break;
      }
      if (evaluateSlope)
      {
        indFilter.gain = 0;
        indFilter.q = 4;
        // Band 4 keeps a slope of 4 and every other band gets 6; with evaluateSlope false the
        // slope stays 4 from the shared reset, so index 2 gives PEQ at 6300 with slope 4 instead
        // of 6.
        indFilter.slope = index == 4 ? 4 : 6;
      }
    }
  }
}
