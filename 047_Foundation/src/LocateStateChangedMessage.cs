namespace Foundation
{
    /// <summary>
    /// Published when automatic locating is switched on or off.
    /// </summary>
    public class LocateStateChangedMessage
    {
        public LocateStateChangedMessage(bool isAutoLocateOn)
        {
            IsAutoLocateOn = isAutoLocateOn;
        }

        public bool IsAutoLocateOn { get; private set; }
    }
}
