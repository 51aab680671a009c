using System.Collections.Generic;
using Foundation;

namespace Utilities
{
    /// <summary>Names that no existing name has: a base with the lowest free number.</summary>
    public static class GenerateUniqueNameHelper
    {
        /// <summary>
        /// The base alone when it is free and addNumberFirst is false; otherwise the base with the
        /// lowest number from 1 that makes it free.
        /// </summary>
        public static string GenerateUniqueName(List<string> existingNames, string nameBase, NameFormat format, bool addNumberFirst)
        {
            if (!addNumberFirst && !existingNames.Contains(nameBase))
                return nameBase;
            for (int n = 1; ; n++)
            {
                string name = nameBase + n;
                if (!existingNames.Contains(name))
                    return name;
            }
        }

        /// <summary>count names "&lt;array type&gt; n", each free among existingNames and the ones before it.</summary>
        public static IEnumerable<string> GenerateUniqueNameForArray(List<string> existingNames, int count, DroppedArrayType type)
        {
            List<string> taken = new List<string>(existingNames);
            List<string> names = new List<string>();
            for (int n = 1; names.Count < count; n++)
            {
                string name = type + " " + n;
                if (taken.Contains(name))
                    continue;
                taken.Add(name);
                names.Add(name);
            }
            return names;
        }
    }
}
