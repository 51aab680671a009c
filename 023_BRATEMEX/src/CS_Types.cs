using System.Runtime.InteropServices;

namespace BRATEMEX
{
    /// <summary>An edge of the speaker outline mesh (two vertex indices), as SpeakerData copies it.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CS_EdgeType
    {
        public int v1;
        public int v2;
    }

    /// <summary>A vertex of the speaker outline mesh, as SpeakerData copies it.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CS_VertexType
    {
        public float x;
        public float y;
        public float z;
    }
}
