using Foundation.Interfaces;

namespace Measurement
{
    /// <summary>
    /// Useful for general testing purposes, the echo command sends 
    /// back the same text that was sent to it.
    /// </summary>
    public class SAPICmdEcho : SAPIMsg, ISAPICmdEcho
    {
        #region Varables
        private string _inputMsg;
        private string _outputMsg;
        #endregion

        /// <summary>
        /// SAPI command ctor
        /// </summary>
        public SAPICmdEcho()
        {
            // Command id 0. SAPIMsgFactory maps 0 back to this class.
            _commnadID = 0;
        }

        #region ISAPICmdEcho Members

        /// <summary>
        /// Test message to be sent to Smaart
        /// </summary>
        public string InputMsg
        {
            get
            {
                return _inputMsg;
            }
            set
            {
                _inputMsg = value;
            }
        }

        /// <summary>
        /// Echo from Smaart for number of char sent by user
        /// </summary>
        public string OutputMsg
        {
            get
            {
                return _outputMsg;
            }
            set
            {
                _outputMsg = value;
            }
        }

        /// <summary>
        /// Sent params to Smaart
        /// </summary>
        public override string GetParams
        {
            get
            {
                // The input text is sent unchanged as the parameter block.
                return InputMsg;
            }
        }

        /// <summary>
        /// Smaart paramters echo.
        /// </summary>
        public override bool ParseParameters(string parameters)
        {
            // Any non-null reply, even an empty one, is accepted and stored as the echo.
            if (parameters == null)
            {
                return false;
            }
            _outputMsg = parameters;
            return true;
        }
        #endregion
    }
}
