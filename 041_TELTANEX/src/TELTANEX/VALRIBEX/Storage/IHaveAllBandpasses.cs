using System.Collections.Generic;

namespace TELTANEX.VALRIBEX.Storage
{
    /// <summary>
    /// The first method returns every bandpass and the second only the associated ones.
    /// </summary>
    public interface IHaveAllBandpasses
    {
        /// <summary>
		/// Gets all bandpasses for this container
		/// </summary>
		/// <returns></returns>
		IEnumerable<IBandpass> GetAllBandpasses();

		/// <summary>
		/// Gets all associated bandpasses from this container
		/// </summary>
		IEnumerable<IBandpass> GetAllAssociatedBandpasses();
    }
}
