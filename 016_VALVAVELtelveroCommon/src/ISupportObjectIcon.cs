using System.Drawing;
using TELTANEX.VALRIBEX.Storage;
using Utilities;

namespace VALVAVEL.telvero.Common
{
    /// <summary>A device object shown as an icon in a grid of rows and columns.</summary>
    public interface ISupportObjectIcon
    {
        string Name { get; }
        IQNetAddress IQAddress { get; }
        Node Node { get; }
        VirtualDevice VirtualDevice { get; }
        StateVariableCollection StateVariables { get; }
        Image IconImage { get; }
        int Row { get; }
        int Column { get; }
        int TotalChannels { get; }
        bool AlwaysAllowEdit { get; }
    }
}
