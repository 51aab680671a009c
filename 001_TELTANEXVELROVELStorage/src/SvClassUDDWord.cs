/*
 * Defines a HodgeSV subclass for a UINT32 value under the ENUMERATION control law. Both
 * constructors pass 210, the id, the unit twice, the name, then 0 and 0xFFFFFFFF (the smallest and
 * largest UINT32 values), another 0, SVFLAGS.NONE and the access byte.
 */
using System;
using System.ComponentModel;
using TELTANEX.VALRIBEX;
using TELTANEX.VALRIBEX.Storage;

using Foundation;


namespace TELTANEX.VELROVEL.Storage
{
  public class SvClassUDDWord : HodgeSV
  {

    #region Version

    /// <summary>
    /// Because this property has a different name from VersionOfGeneration, a subclass can declare
    /// its own VersionOfGeneration without hiding this one.
    /// </summary>
    [Browsable(false)]
    public string VersionOfGenerationBase
    {
      get { return "11 05 17-15:14"; }
    }

    #endregion Version

    #region Konstruktoren/ Initialisierung/ generierter Konstruktor

    // Generierter Konstruktor
    public SvClassUDDWord(TELTANEX.VALRIBEX.Storage.Object parent, ushort id, eSvUnits unit, string name, byte access = 0)
      : base(parent, 210, id, eSvValueTypes.UINT32, eSvControlLaw.ENUMERATION, unit, unit, name, 0, 0xFFFFFFFF, 0, SVFLAGS.NONE, access)
      
    {
    }

    /// <summary>
    /// Equivalent to calling the first constructor with eSvUnits.NONE, the name "SvClassUDDWord"
    /// and access 0.
    /// </summary>
    public SvClassUDDWord(TELTANEX.VALRIBEX.Storage.Object parent, ushort id)
      : base(parent, 210, id, eSvValueTypes.UINT32, eSvControlLaw.ENUMERATION, eSvUnits.NONE, eSvUnits.NONE, "SvClassUDDWord", 0, 0xFFFFFFFF, 0, SVFLAGS.NONE, 0)
      
    {
    }

    #endregion Konstruktoren/ Initialisierung/ generierter Konstruktor
  }
}
