/*
 * Plain data holder with one flag and 27 indexed boolean flags.
 */
namespace BRATEMEX
{
    class eqGROUP
    {
        public bool bGroup = false;
        /// <summary>
        /// Fixed length 27, all false at start; valid indexes are 0 to 26.
        /// </summary>
        public bool[] bSlNum = new bool[27];
    }
}
