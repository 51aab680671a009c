using System;

namespace RALRAREX.Firmware
{
    /// <summary>
    /// A loaded firmware image with its path and version.
    /// </summary>
    public interface IBinFile
    {
        Byte[] File { get; set; }

        String Pathname { get; set; }

        String Version { get; set; }
    }
}
