/*
 * Wraps a MuteStates value and maps it to a WPF color: green for unmuted, red for muted, orange
 * for anything else. The instance ToColor reads the settable State, and the static overload maps a
 * given value without an instance; both use the same three color fields.
 */
namespace PMComponents
{
    public class MuteState
    {
        public MuteState(MuteStates muteState)
        {
            this.State = muteState;
        }

        public static readonly System.Windows.Media.Color UnmutedColor = System.Windows.Media.Colors.Green;
        public static readonly System.Windows.Media.Color MutedColor = System.Windows.Media.Colors.Red;
        public static readonly System.Windows.Media.Color MixedColor = System.Windows.Media.Colors.Orange;

        public MuteStates State { get; set; }

        public System.Windows.Media.Color ToColor()
        {
            switch(State)
            {
                case MuteStates.Unmuted:
                    return UnmutedColor;
                case MuteStates.Muted:
                    return MutedColor;
                // Any value other than Unmuted or Muted, including a cast integer that no enum
                // member names, lands here and yields orange.
                default:
                    return MixedColor;
            }
        }

        public static System.Windows.Media.Color ToColor(MuteStates state)
        {
            switch (state)
            {
                case MuteStates.Unmuted:
                    return UnmutedColor;
                case MuteStates.Muted:
                    return MutedColor;
                default:
                    return MixedColor;
            }
        }        
    }
}
