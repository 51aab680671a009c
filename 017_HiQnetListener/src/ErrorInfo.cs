using System;
using System.Net.Sockets;

namespace HiQnetListener
{
    /// <summary>
    /// Holds the details of one listener failure. All values are set once in the constructor and
    /// can only be read afterwards, through the properties.
    /// </summary>
    public class ErrorInfo
    {
        #region enums
        /// <summary>
        /// Return values returned by HiQnet Listener
        /// </summary>
        public enum HQLError { Success = 0, Fail = 1 }
        #endregion

        #region Private Member Variables
        private int _tcp;
        /// <summary>
        /// The address is stored as a 64-bit integer, not as text.
        /// </summary>
        private Int64 _ipAddress;
        private int _direction;
        private HQLError _status;
        private String _errorMessage;
        private SocketError _socketErrorCode;
        private String _socketErrorMessage;
        #endregion

        #region Constructors
        public ErrorInfo(int tcp, Int64 ipAddress, int direction, HQLError status, String errorMessage, SocketError socketErrorCode, String socketErrorMessage)
        {
            _tcp = tcp;
            _ipAddress = ipAddress;
            _direction = direction;
            _status = status;
            // A NUL character is appended, so the stored text always ends in a terminator. A null
            // argument becomes just "\0", because string concatenation treats null as empty.
            _errorMessage = errorMessage + "\0";
            _socketErrorCode = socketErrorCode;
            // This follows the same terminator rule as the error message, so callers reading
            // SocketErrorMessage also get the trailing "\0".
            _socketErrorMessage = socketErrorMessage + "\0";
        }
        #endregion

        #region Public Properties
        public int Tcp { get { return _tcp; } }

        public Int64 IpAddress { get { return _ipAddress; } }

        public int Direction { get { return _direction; } }

        public HQLError Status { get { return _status; } }

        public String ErrorMessage { get { return _errorMessage; } }

        public SocketError SocketErrorCode { get { return _socketErrorCode; } }

        public String SocketErrorMessage { get { return _socketErrorMessage; } }
        #endregion
    }
}
