/*
 * Single-member enums whose Description attributes supply display labels for sub configurations
 * and wire tags.
 */
using System.ComponentModel;
using Caliburn.Micro;

namespace WiringUI.ViewModels
{
    public enum SubConfigurationTypes
    {
        [Description("Sub Configuration")]
        SubConfiguration
    }
    public enum WireTagTypes
    {
        [Description("Wire Tag")]
        WireTag
    }
}
