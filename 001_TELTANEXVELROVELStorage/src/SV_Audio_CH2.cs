/*
 * Declares the channel-2 twins of the channel-1 audio classes. Each class here passes the same
 * base type, number and unit as the CH1 class with the matching name; only the CH2 suffix in the
 * class and display names differs. As on channel 1, each constructor forwards its parent and fixed
 * arguments to the base, then clears ExplorerExcludeHelper and sets Info to a single space.
 * Because the numbers repeat across channels, a number alone does not tell a CH1 class from its
 * CH2 twin.
 */
using System;
using System.ComponentModel;
using Foundation;
using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Storage;
using TELTANEX.VELROVEL.Storage;


namespace TELTANEX.VELROVEL.Storage
{
  /// <summary>
  /// Same number 24, unit NONE and SVClassOnOff base as SV_AudioClip_CH1.
  /// </summary>
  public class SV_AudioClip_CH2 : SVClassOnOff
  {
    #region Version

    /// <summary>
    /// Hidden from property browsing. It returns the same literal as the stamps in SV_Audio_CH1.cs.
    /// </summary>
    [Browsable(false)]
    public string VersionOfGeneration
    {
      get { return "11 05 17-15:14"; }
    }

    #endregion Version
    //---------------------------------------
    #region Konstruktoren/ Initialisierung/ generierter Konstruktor

    // Generierter Konstruktor
    public SV_AudioClip_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 24, eSvUnits.NONE, "AudioClip CH2", 0)
    {
      // Assigned after the base constructor returns, so this false replaces any default the base
      // set.
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Mirrors the channel-1 attenuator switch at 17.
  /// </summary>
  public class SV_Audio_Attenuator_CH2 : SVClassOnOff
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
    public SV_Audio_Attenuator_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 17, eSvUnits.NONE, "Audio Attenuator CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Profile number at 25 on SVClassAudioProfileNr, the top number used in both channels' audio
  /// files.
  /// </summary>
  public class SV_Audio_Profile_Nr_CH2 : SVClassAudioProfileNr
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
    public SV_Audio_Profile_Nr_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 25, eSvUnits.NONE, "Audio Profile Nr CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Bypass switch at 1, as on channel 1.
  /// </summary>
  public class SV_Bypass_FX_CH2 : SVClassOnOff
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
    public SV_Bypass_FX_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 1, eSvUnits.NONE, "Bypass FX CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Opens the channel-2 compressor group at 10. Threshold 11, ratio 12, makeup gain 13, attack 14
  /// and release 15 follow, as on channel 1.
  /// </summary>
  public class SV_Compressor_Active_CH2 : SVClassOnOff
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
    public SV_Compressor_Active_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 10, eSvUnits.NONE, "Compressor Active CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Attack in milliseconds at 14, matching SV_Compressor_Attack_CH1 in base and unit.
  /// </summary>
  public class SV_Compressor_Attack_CH2 : SVClassAudioCompAttackDSR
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
    public SV_Compressor_Attack_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 14, eSvUnits.MILLISECOND, "Compressor Attack CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Makeup gain at 13 in decibels on SVClassAudioCompMakeUpGainDSR.
  /// </summary>
  public class SV_Compressor_Makeup_Gain_CH2 : SVClassAudioCompMakeUpGainDSR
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
    public SV_Compressor_Makeup_Gain_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 13, eSvUnits.DECIBEL, "Compressor Makeup Gain CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Unitless ratio at 12, with the same number and base as on channel 1.
  /// </summary>
  public class SV_Compressor_Ratio_CH2 : SVClassAudioCompRatioDSR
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
    public SV_Compressor_Ratio_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 12, eSvUnits.NONE, "Compressor Ratio CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Release in milliseconds at 15, the end of the compressor group.
  /// </summary>
  public class SV_Compressor_Release_CH2 : SVClassAudioCompReleaseDSR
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
    public SV_Compressor_Release_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 15, eSvUnits.MILLISECOND, "Compressor Release CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Threshold at 11 in decibels on SVClassAudioCompTHDDSR.
  /// </summary>
  public class SV_Compressor_Threshold_CH2 : SVClassAudioCompTHDDSR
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
    public SV_Compressor_Threshold_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 11, eSvUnits.DECIBEL, "Compressor Threshold CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// EQ switch at 5. This channel's EQ values take 6 through 9, as on channel 1.
  /// </summary>
  public class SV_EQ_Active_CH2 : SVClassOnOff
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
    public SV_EQ_Active_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 5, eSvUnits.NONE, "EQ Active CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// High shelf gain at 9 on SVClassAudioGain. SV_High_Shelf_Gain_CH2, declared in the same
  /// namespace, passes the same base, number and unit under a different class name and display
  /// name.
  /// </summary>
  public class SV_EQ_High_Shelf_Gain_CH2 : SVClassAudioGain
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
    public SV_EQ_High_Shelf_Gain_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 9, eSvUnits.DECIBEL, "EQ High Shelf Gain CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Low shelf gain at 6, on the same gain base as the mid gain and the high shelf gain.
  /// </summary>
  public class SV_EQ_Low_Shelf_Gain_CH2 : SVClassAudioGain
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
    public SV_EQ_Low_Shelf_Gain_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 6, eSvUnits.DECIBEL, "EQ Low Shelf Gain CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Mid frequency at 8 in HERTZ on SVClassAudioEQFreqDSR.
  /// </summary>
  public class SV_EQ_Mid_Frequency_CH2 : SVClassAudioEQFreqDSR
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
    public SV_EQ_Mid_Frequency_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 8, eSvUnits.HERTZ, "EQ Mid Frequency CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Mid gain at 7 in decibels on SVClassAudioGain.
  /// </summary>
  public class SV_EQ_Mid_Gain_CH2 : SVClassAudioGain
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
    public SV_EQ_Mid_Gain_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 7, eSvUnits.DECIBEL, "EQ Mid Gain CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Ground lift switch at 21, as on channel 1.
  /// </summary>
  public class SV_GroundLift_CH2 : SVClassOnOff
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
    public SV_GroundLift_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 21, eSvUnits.NONE, "GroundLift CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Headphone switch at 18, as on channel 1.
  /// </summary>
  public class SV_Headphones_Active_CH2 : SVClassOnOff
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
    public SV_Headphones_Active_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 18, eSvUnits.NONE, "Headphones Active CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Headphone level at 19 on SVClassAudioHPOutDSR. SV_Heaphones_Gain_CH2 passes the same number,
  /// unit and base under a differently spelled name.
  /// </summary>
  public class SV_Headphones_Gain_CH2 : SVClassAudioHPOutDSR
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
    public SV_Headphones_Gain_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 19, eSvUnits.DECIBEL, "Headphones Gain CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }
}
