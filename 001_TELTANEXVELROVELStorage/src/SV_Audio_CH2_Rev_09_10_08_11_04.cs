/*
 * Declares two channel-2 classes that repeat the base type, number and unit of
 * SV_Headphones_Gain_CH2 (19) and SV_EQ_High_Shelf_Gain_CH2 (9), both in DECIBEL, under their own
 * class and display names. Their constructors only forward to the base, then set
 * ExplorerExcludeHelper to false and Info to a single space.
 */
using System;
using System.ComponentModel;
using Foundation;
using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VELROVEL.Storage;


namespace TELTANEX.VELROVEL.Storage
{
  public class SV_Heaphones_Gain_CH2 : SVClassAudioHPOutDSR
  {
    #region Version

    [Browsable(false)]
    public string VersionOfGeneration
    {
      // This literal differs from the stamp returned by the other CH2 classes.
      get { return "09 10 08-11:04"; }
    }

    #endregion Version
    //---------------------------------------
    #region Konstruktoren/ Initialisierung/ generierter Konstruktor

    // Generierter Konstruktor
    public SV_Heaphones_Gain_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 19, eSvUnits.DECIBEL, "Heaphones Gain CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  public class SV_High_Shelf_Gain_CH2 : SVClassAudioGain
  {
    #region Version

    [Browsable(false)]
    public string VersionOfGeneration
    {
      get { return "09 10 08-11:04"; }
    }

    #endregion Version
    //---------------------------------------
    #region Konstruktoren/ Initialisierung/ generierter Konstruktor

    // Generierter Konstruktor
    public SV_High_Shelf_Gain_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 9, eSvUnits.DECIBEL, "High Shelf Gain CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }
}
