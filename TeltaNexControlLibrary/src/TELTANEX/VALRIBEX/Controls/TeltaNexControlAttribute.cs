using System;

namespace TELTANEX.VALRIBEX.Controls
{
    /// <summary>Marks a class as a panel control ([TeltaNexControl]).</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class TeltaNexControlAttribute : Attribute
    {
    }
}
