/*
 * Builds venue file readers and writers by having the PMCompositionRoot singleton resolve the
 * concrete PM types with named constructor arguments, and returns each instance to that same root
 * for release.
 */
using Caliburn.Micro;
using Foundation.Interfaces;
using PMComponents;
using System;

namespace PMShell
{
    /// <summary>
    /// Concrete file factory for creating file reader and writer objects.
    /// </summary>
    public class FileFactory : IFileFactory
    {
        #region Methods

        public IVenueFileReader CreateFileReader(string venueFileName, IScreen venueView)
        {
            // The tuple names must match the constructor parameter names of PMVenueFileReader; the
            // as cast gives null rather than throwing if the result isn't an IVenueFileReader.
            return PMCompositionRoot.Instance.Resolve(typeof(PMVenueFileReader),
                new Tuple<string, object>("venueFileName", venueFileName),
                new Tuple<string, object>("venueView", venueView)) as IVenueFileReader;
        }

        public IVenueFileWriter CreateFileWriter(string venueFileName, int numEntries)
        {
            return PMCompositionRoot.Instance.Resolve(typeof(PMVenueFileWriter),
                new Tuple<string, object>("venueFileName", venueFileName),
                new Tuple<string, object>("numEntries", numEntries)) as IVenueFileWriter;
        }

        public void Release(IVenueFileReader instance)
        {
            PMCompositionRoot.Instance.Release(instance);
        }

        public void Release(IVenueFileWriter instance)
        {
            PMCompositionRoot.Instance.Release(instance);
        }

        #endregion
    }
}
