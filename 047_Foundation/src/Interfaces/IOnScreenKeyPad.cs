/*
 * Contract for an on-screen keypad: a read-only Value plus a settable IsPosNegEnabled flag.
 */
namespace Foundation.Interfaces
{
    public interface IOnScreenKeyPad
    {
        bool IsPosNegEnabled
        {
            get;
            set;
        }
        string Value {get;}
    }
}
