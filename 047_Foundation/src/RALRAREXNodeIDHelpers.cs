using System.Collections.Generic;

namespace Foundation
{
    /// <summary>
    /// Tells RALRAREX devices apart by their HiQnet class ID.
    /// </summary>
    public static class RALRAREXNodeIDHelpers
    {
        /// <summary>
        /// Soundweb London processors (the class IDs of their product definitions) and the Contrio
        /// EC wall controllers (313, 316, 317, 318, which have their own firmware images).
        /// </summary>
        private static readonly HashSet<ushort> _ralrarexClassIDs = new HashSet<ushort>
        {
            11, 124, 125, 126, 127, 309, 310,
            313, 316, 317, 318
        };

        /// <summary>
        /// Class IDs of Contrio servers, which are updated with the server application instead of
        /// a firmware image. No server's product definition is in this tree, so the set is empty.
        /// </summary>
        private static readonly HashSet<ushort> _contrioServerClassIDs = new HashSet<ushort>();

        public static bool IsRALRAREXDevice(ushort classID)
        {
            return _ralrarexClassIDs.Contains(classID) || IsContrioServer(classID);
        }

        public static bool IsContrioServer(ushort classID)
        {
            return _contrioServerClassIDs.Contains(classID);
        }
    }
}
