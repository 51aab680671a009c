using System;

namespace Foundation
{
    /// <summary>
    /// Tells the speaker tuning views that the DPDA version preference changed (the options
    /// dialog invokes VersionChangeEvent; the views add and remove their handlers).
    /// </summary>
    public static class DPDAVersionChanger
    {
        public static Action VersionChangeEvent;
    }
}
