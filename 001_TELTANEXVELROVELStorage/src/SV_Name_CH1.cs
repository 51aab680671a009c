/*
 * Declares the channel-1 name and warning values. There is a string name at 0, four SVClassOnOff
 * Show_ flags at 1 through 4 (RFLow, BATLow, AudioClip, DivError), and two SVClassStatusControl
 * values: status at 5 and control at 6. The numbers 0 through 6 each occur once here. Unlike the
 * audio classes, the four flags and the control value set ExplorerExcludeHelper to true, while the
 * name and the status leave it false. Only the status value gets a descriptive Info text.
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
  /// String value at 0 with unit NONE, on the same SVClassString base as the audio profile name.
  /// </summary>
  public class SV_Name_CH1 : SVClassString
  {
    #region Version

    /// <summary>
    /// Hidden from property browsing. The literal matches the stamps in the audio files.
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
    public SV_Name_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 0, eSvUnits.NONE, "Name CH1", 0)
    {
      // This stays false here, as it does for the status value, while every Show_ flag and the
      // control value set it to true.
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Flag at 3. Across the four Show_ flags, numbers 1 to 4 run RFLow, BATLow, AudioClip, DivError.
  /// </summary>
  public class SV_Show_AudioClip_Warning_CH1 : SVClassOnOff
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
    public SV_Show_AudioClip_Warning_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 3, eSvUnits.NONE, "Show AudioClip Warning CH1", 0)
    {
      // True here, the opposite of the audio classes. It is assigned after the base constructor,
      // so it replaces the base's value.
      ExplorerExcludeHelper = true;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Flag at 2 on SVClassOnOff, unitless like the other flags.
  /// </summary>
  public class SV_Show_BATLow_Warning_CH1 : SVClassOnOff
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
    public SV_Show_BATLow_Warning_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 2, eSvUnits.NONE, "Show BATLow Warning CH1", 0)
    {
      ExplorerExcludeHelper = true;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Flag at 4, the highest number among the Show_ flags.
  /// </summary>
  public class SV_Show_DivError_CH1 : SVClassOnOff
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
    public SV_Show_DivError_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 4, eSvUnits.NONE, "Show DivError CH1", 0)
    {
      ExplorerExcludeHelper = true;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Flag at 1, the lowest number after the name at 0.
  /// </summary>
  public class SV_Show_RFLow_Warning_CH1 : SVClassOnOff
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
    public SV_Show_RFLow_Warning_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 1, eSvUnits.NONE, "Show RFLow Warning CH1", 0)
    {
      ExplorerExcludeHelper = true;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// SVClassStatusControl value at 6. It shares its base with the status value at 5 but, unlike it,
  /// sets ExplorerExcludeHelper to true.
  /// </summary>
  public class SV_WarningControl_CH1 : SVClassStatusControl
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
    public SV_WarningControl_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 6, eSvUnits.NONE, "WarningControl CH1", 0)
    {
      ExplorerExcludeHelper = true;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// SVClassStatusControl value at 5. It leaves ExplorerExcludeHelper false and carries the only
  /// descriptive Info among the name and warning classes; SV_WarningStatus_CH2 uses a single space
  /// instead.
  /// </summary>
  public class SV_WarningStatus_CH1 : SVClassStatusControl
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
    public SV_WarningStatus_CH1(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 5, eSvUnits.NONE, "WarningStatus CH1", 0)
    {
      ExplorerExcludeHelper = false;
      // This text replaces the single space used elsewhere, and its trailing space is part of the
      // literal.
      Info = @"general purpose warning status SV ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }
}
