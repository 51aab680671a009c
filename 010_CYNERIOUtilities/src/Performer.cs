/*
 * Forwards save and load requests to one swappable IFileOperation strategy, which must be set
 * through SetDataStratagy or OperationStrategy before either Perform call.
 */
using Foundation.Interfaces.VELROVEL;


namespace CYNERIO.Utilities
{
    public class Performer : IPerformer
    {

        private IFileOperation _operation;

        public void SetDataStratagy(IFileOperation operationtype)
        {
            _operation = operationtype;
        }

        public IFileOperation OperationStrategy
        {
            get { return _operation; }
            set { _operation = value; }
        }

        public bool PerformSaveOperation()
        {
            this._operation.Save();
            // True is returned once Save returns; an exception from Save propagates instead.
            return true;
        }

        public bool PerformLoadOperation()
        {
            this._operation.Load();
            return true;
        }
    }
}
