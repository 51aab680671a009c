using System;
using Utilities;

namespace TELTANEX.VALRIBEX.Controls.SystemControlFunctions
{
    /// <summary>
    /// An action a control runs when it is switched on (IsOnFunction) or off, such as showing a
    /// panel. It is connected when what it acts on exists; ConnectionChanged tells when that changes.
    /// </summary>
    public class SystemFunction : IDisposable
    {
        private bool _isConnected;

        public event Action<bool> ConnectionChanged;

        public SystemFunctionType Type { get; protected set; }

        public bool IsOnFunction { get; set; } = true;

        /// <summary>The panel a panel function acts on, by id (PanelName holds its name until ids are known).</summary>
        public FormId PanelId { get; set; }

        public string PanelName { get; set; }

        public bool IsConnected
        {
            get { return _isConnected; }
            protected set
            {
                if (_isConnected == value) return;
                _isConnected = value;
                if (ConnectionChanged != null) ConnectionChanged(value);
            }
        }

        /// <summary>Runs the function; a plain function does nothing.</summary>
        public virtual void Execute()
        {
        }

        public virtual void Dispose()
        {
            ConnectionChanged = null;
        }

        public override string ToString()
        {
            return Type.ToString();
        }
    }
}
