/*
 * Declares the channel-2 name and warning values with the same bases, numbers 0 through 6, units
 * and ExplorerExcludeHelper settings as their channel-1 twins. The only difference in content is
 * SV_WarningStatus_CH2, whose Info is a single space where the channel-1 status has a description.
 * Each constructor forwards the parent and fixed arguments to its base and then sets the two
 * properties. No class here adds state or behavior beyond the stamp property.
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
  /// String at 0, the twin of SV_Name_CH1.
  /// </summary>
  public class SV_Name_CH2 : SVClassString
  {
    #region Version

    /// <summary>
    /// Returns the same literal as SV_Name_CH1 and the audio classes.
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
    public SV_Name_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 0, eSvUnits.NONE, "Name CH2", 0)
    {
      ExplorerExcludeHelper = false;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Flag at 3, matching the channel-1 AudioClip warning flag in number and base.
  /// </summary>
  public class SV_Show_AudioClip_Warning_CH2 : SVClassOnOff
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
    public SV_Show_AudioClip_Warning_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 3, eSvUnits.NONE, "Show AudioClip Warning CH2", 0)
    {
      // True for every Show_ flag and for the control value here, as on channel 1.
      ExplorerExcludeHelper = true;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Flag at 2, matching SV_Show_BATLow_Warning_CH1.
  /// </summary>
  public class SV_Show_BATLow_Warning_CH2 : SVClassOnOff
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
    public SV_Show_BATLow_Warning_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 2, eSvUnits.NONE, "Show BATLow Warning CH2", 0)
    {
      ExplorerExcludeHelper = true;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Flag at 4, matching SV_Show_DivError_CH1.
  /// </summary>
  public class SV_Show_DivError_CH2 : SVClassOnOff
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
    public SV_Show_DivError_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 4, eSvUnits.NONE, "Show DivError CH2", 0)
    {
      ExplorerExcludeHelper = true;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// Flag at 1, matching SV_Show_RFLow_Warning_CH1.
  /// </summary>
  public class SV_Show_RFLow_Warning_CH2 : SVClassOnOff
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
    public SV_Show_RFLow_Warning_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 1, eSvUnits.NONE, "Show RFLow Warning CH2", 0)
    {
      ExplorerExcludeHelper = true;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// StatusControl value at 6 with ExplorerExcludeHelper set to true.
  /// </summary>
  public class SV_WarningControl_CH2 : SVClassStatusControl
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
    public SV_WarningControl_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 6, eSvUnits.NONE, "WarningControl CH2", 0)
    {
      ExplorerExcludeHelper = true;
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }

  /// <summary>
  /// StatusControl value at 5. ExplorerExcludeHelper stays false, as for the channel-1 status.
  /// </summary>
  public class SV_WarningStatus_CH2 : SVClassStatusControl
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
    public SV_WarningStatus_CH2(TELTANEX.VALRIBEX.Storage.Object parent)
      : base(parent, 5, eSvUnits.NONE, "WarningStatus CH2", 0)
    {
      ExplorerExcludeHelper = false;
      // A single space, whereas SV_WarningStatus_CH1 carries a description.
      Info = @" ";
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }
}
