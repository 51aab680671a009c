/*
 * Declares the channel-2 input level with the same SVClassAudioInGainDSR base, number 2 and
 * DECIBEL unit as SV_Input_Gain_CH1. The constructor forwards fixed arguments to the base, then
 * clears ExplorerExcludeHelper and sets Info to a single space.
 */
using System;
using System.ComponentModel;
using Foundation;
using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VELROVEL.Storage;


namespace TELTANEX.VELROVEL.Storage
{
  public class SV_Input_Gain_CH2 : SVClassAudioInGainDSR
  {
    #region Version

    [Browsable(false)]
    public string VersionOfGeneration
    {
      get { return "11 05 17-15:14"; }
    }

    #endregion Version
    //---------------------------------------
    #region Konstruktoren/ Initialisierung/ generierter Konstruktor

    // Generierter Konstruktor
    public SV_Input_Gain_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 2, eSvUnits.DECIBEL, "Input Gain CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }
}
