/*
 * Names the four subwoofer modes, ordered Discrete, Parallel, Normal, ActiveExternal.
 */
using System.ComponentModel.Design;
using System.ComponentModel;
using TELTANEX.VALRIBEX.Storage;


namespace TELTANEX.VALRIBEX.Storage
{
    public enum SubwooferModes
    {
        Discrete, 
        Parallel, 
        /// <summary>
        /// Hidden from property grids, yet code can still assign it.
        /// </summary>
        [Browsable(false)]
        Normal,
        ActiveExternal
    };
}
