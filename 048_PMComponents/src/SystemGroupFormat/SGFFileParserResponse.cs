/*
 * Carries the result of one parse: a message type, its text and, on success, the model.
 */
using PMComponents.SystemGroupFormat.SGFPMModels;

namespace PMComponents.SystemGroupFormat
{
    public class SGFFileParserResponse
    {
        public string Message { get; private set; }
        public SGFFileParserMessageType MessageType { get; private set; }
        public SGFPMModel Model { get; private set; }

        /// <summary>
        /// Message starts empty rather than null, and MessageType starts at its default value.
        /// </summary>
        public SGFFileParserResponse()
        {
            Message = string.Empty;
        }

        public void SetError(string message)
        {
            Set(SGFFileParserMessageType.Error, message, null);
        }

        /// <summary>
        /// A blank or whitespace warning counts as no warning and stores an empty message.
        /// </summary>
        public void SetModel(SGFPMModel model, string warningMessage = null)
        {
            if (string.IsNullOrWhiteSpace(warningMessage))
            {
                Set(SGFFileParserMessageType.None, string.Empty, model);
            }
            else
            {
                Set(SGFFileParserMessageType.Warning, warningMessage, model);
            }
        }

        /// <summary>
        /// Every setter overwrites all three properties, so SetError also clears any earlier model.
        /// </summary>
        void Set(SGFFileParserMessageType messageType, string message, SGFPMModel model)
        {
            MessageType = messageType;
            Message = message;
            Model = model;
        }
    }
}
