/*
 * Declares one storage-value class per channel-1 audio setting. Each class is a thin subclass that
 * only forwards fixed arguments to its base constructor: the parent object, a number, a unit from
 * eSvUnits, a display name ending in CH1 and a trailing 0. The base type sets the kind of value.
 * Switches use SVClassOnOff, the profile name uses SVClassString, and most level, time and
 * frequency settings have a base of their own. After the base constructor has run, each
 * constructor clears ExplorerExcludeHelper and sets Info to a single space. The numbers 0 through
 * 25 each occur exactly once in this file.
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
  /// Switch at number 24 with unit NONE. Every SVClassOnOff class in this file passes NONE as its
  /// unit.
  /// </summary>
  public class SV_AudioClip_CH1 : SVClassOnOff
  {
    #region Version

    /// <summary>
    /// Browsable(false) keeps this read-only string out of property-grid editors. Every class in
    /// this file returns the same literal, so the string cannot tell one of these classes from
    /// another.
    /// </summary>
    [Browsable(false)]
    public string VersionOfGeneration
    {
      // There is no setter and the value is a literal, so every read returns an equal string.
      get { return "11 05 17-15:14"; }
    }

    #endregion Version
    //---------------------------------------
    #region Konstruktoren/ Initialisierung/ generierter Konstruktor

    // Generierter Konstruktor
    public SV_AudioClip_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 24, eSvUnits.NONE, "AudioClip CH1", 0)
    {
      // This runs after the base constructor has finished, so the false assigned here replaces
      // whatever value the base chose. Every constructor in this file does the same.
      ExplorerExcludeHelper = false;
      // Info gets a single space rather than a description, and the same literal is used
      // throughout this file.
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Switch at number 17, between the limiter threshold at 16 and the headphone settings at 18 and
  /// 19.
  /// </summary>
  public class SV_Audio_Attenuator_CH1 : SVClassOnOff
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
    public SV_Audio_Attenuator_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 17, eSvUnits.NONE, "Audio Attenuator CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Profile number on its own base, SVClassAudioProfileNr, at 25, the highest number in this file.
  /// It is unitless, unlike the level and timing settings.
  /// </summary>
  public class SV_Audio_Profile_Nr_CH1 : SVClassAudioProfileNr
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
    public SV_Audio_Profile_Nr_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 25, eSvUnits.NONE, "Audio Profile Nr CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Bypass switch at number 1, the lowest after the profile name at 0; input gain follows at 2.
  /// </summary>
  public class SV_Bypass_FX_CH1 : SVClassOnOff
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
    public SV_Bypass_FX_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 1, eSvUnits.NONE, "Bypass FX CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// First of the compressor group, which takes numbers 10 through 15 in the order active,
  /// threshold, ratio, makeup gain, attack, release. The file lists these classes in a different
  /// order from their numbers.
  /// </summary>
  public class SV_Compressor_Active_CH1 : SVClassOnOff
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
    public SV_Compressor_Active_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 10, eSvUnits.NONE, "Compressor Active CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Attack at 14 in MILLISECOND. It is one of the two time-based settings here; release at 15 is
  /// the other, and each has its own base class.
  /// </summary>
  public class SV_Compressor_Attack_CH1 : SVClassAudioCompAttackDSR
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
    public SV_Compressor_Attack_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 14, eSvUnits.MILLISECOND, "Compressor Attack CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Makeup gain at 13 in DECIBEL on SVClassAudioCompMakeUpGainDSR. This base is separate from the
  /// SVClassAudioGain base that the three EQ gains share.
  /// </summary>
  public class SV_Compressor_Makeup_Gain_CH1 : SVClassAudioCompMakeUpGainDSR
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
    public SV_Compressor_Makeup_Gain_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 13, eSvUnits.DECIBEL, "Compressor Makeup Gain CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Ratio at 12 on SVClassAudioCompRatioDSR. It is the only compressor setting other than the
  /// switch that passes unit NONE.
  /// </summary>
  public class SV_Compressor_Ratio_CH1 : SVClassAudioCompRatioDSR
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
    public SV_Compressor_Ratio_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 12, eSvUnits.NONE, "Compressor Ratio CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Release at 15 on SVClassAudioCompReleaseDSR, in milliseconds like attack at 14. It closes the
  /// compressor group.
  /// </summary>
  public class SV_Compressor_Release_CH1 : SVClassAudioCompReleaseDSR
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
    public SV_Compressor_Release_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 15, eSvUnits.MILLISECOND, "Compressor Release CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Compressor threshold at 11 in decibels. The limiter threshold at 16 also uses DECIBEL but has
  /// a separate base, SVClassAudioLimTHDDSR.
  /// </summary>
  public class SV_Compressor_Threshold_CH1 : SVClassAudioCompTHDDSR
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
    public SV_Compressor_Threshold_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 11, eSvUnits.DECIBEL, "Compressor Threshold CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Switch heading the EQ group, which takes numbers 5 through 9 in the order active, low shelf
  /// gain, mid gain, mid frequency, high shelf gain.
  /// </summary>
  public class SV_EQ_Active_CH1 : SVClassOnOff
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
    public SV_EQ_Active_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 5, eSvUnits.NONE, "EQ Active CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// High shelf gain at 9, the last of the EQ group. It shares SVClassAudioGain with the low shelf
  /// gain at 6 and the mid gain at 7.
  /// </summary>
  public class SV_EQ_High_Shelf_Gain_CH1 : SVClassAudioGain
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
    public SV_EQ_High_Shelf_Gain_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 9, eSvUnits.DECIBEL, "EQ High Shelf Gain CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Low shelf gain at 6 on the shared SVClassAudioGain base, in decibels like the other two EQ
  /// gains.
  /// </summary>
  public class SV_EQ_Low_Shelf_Gain_CH1 : SVClassAudioGain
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
    public SV_EQ_Low_Shelf_Gain_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 6, eSvUnits.DECIBEL, "EQ Low Shelf Gain CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Mid frequency at 8 in HERTZ on SVClassAudioEQFreqDSR. The low cut frequency at 4 is the only
  /// other hertz value here, and it has its own base.
  /// </summary>
  public class SV_EQ_Mid_Frequency_CH1 : SVClassAudioEQFreqDSR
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
    public SV_EQ_Mid_Frequency_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 8, eSvUnits.HERTZ, "EQ Mid Frequency CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Mid gain at 7, numbered just before its frequency at 8.
  /// </summary>
  public class SV_EQ_Mid_Gain_CH1 : SVClassAudioGain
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
    public SV_EQ_Mid_Gain_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 7, eSvUnits.DECIBEL, "EQ Mid Gain CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Switch at 21, numbered between mute at 20 and muted at 22.
  /// </summary>
  public class SV_GroundLift_CH1 : SVClassOnOff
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
    public SV_GroundLift_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 21, eSvUnits.NONE, "GroundLift CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Headphone switch at 18, numbered just before the headphone gain at 19.
  /// </summary>
  public class SV_Headphones_Active_CH1 : SVClassOnOff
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
    public SV_Headphones_Active_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 18, eSvUnits.NONE, "Headphones Active CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Headphone level at 19 in decibels on SVClassAudioHPOutDSR, a base that no other class in this
  /// file uses.
  /// </summary>
  public class SV_Headphones_Gain_CH1 : SVClassAudioHPOutDSR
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
    public SV_Headphones_Gain_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 19, eSvUnits.DECIBEL, "Headphones Gain CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Input level at 2 in decibels on SVClassAudioInGainDSR. It follows bypass at 1 and comes before
  /// the low cut settings at 3 and 4.
  /// </summary>
  public class SV_Input_Gain_CH1 : SVClassAudioInGainDSR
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
    public SV_Input_Gain_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 2, eSvUnits.DECIBEL, "Input Gain CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Limiter threshold at 16, numbered directly after the compressor group, which ends at 15.
  /// </summary>
  public class SV_Limiter_Threshold_CH1 : SVClassAudioLimTHDDSR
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
    public SV_Limiter_Threshold_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 16, eSvUnits.DECIBEL, "Limiter Threshold CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Low cut switch at 3, followed by its frequency at 4.
  /// </summary>
  public class SV_Low_Cut_Active_CH1 : SVClassOnOff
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
    public SV_Low_Cut_Active_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 3, eSvUnits.NONE, "Low Cut Active CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Low cut frequency at 4 in HERTZ on SVClassAudioLowCutFreqDSR.
  /// </summary>
  public class SV_Low_Cut_Frequency_CH1 : SVClassAudioLowCutFreqDSR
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
    public SV_Low_Cut_Frequency_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 4, eSvUnits.HERTZ, "Low Cut Frequency CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Switch at 22. Muted, Muted Global at 23 and Mute at 20 are three separate on/off values with
  /// distinct numbers.
  /// </summary>
  public class SV_Muted_CH1 : SVClassOnOff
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
    public SV_Muted_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 22, eSvUnits.NONE, "Muted CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Switch at 23, the last on/off value before the clip switch at 24.
  /// </summary>
  public class SV_Muted_Global_CH1 : SVClassOnOff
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
    public SV_Muted_Global_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 23, eSvUnits.NONE, "Muted Global CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Switch at 20 on the same SVClassOnOff base as Muted and Muted Global. Nothing in these classes
  /// links the three values.
  /// </summary>
  public class SV_Mute_CH1 : SVClassOnOff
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
    public SV_Mute_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 20, eSvUnits.NONE, "Mute CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Text value at 0 with unit NONE. It is the only SVClassString class in this file and the only
  /// class here that uses 0.
  /// </summary>
  public class SV_Profile_Name_CH1 : SVClassString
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
    public SV_Profile_Name_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 0, eSvUnits.NONE, "Profile Name CH1", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }
}
