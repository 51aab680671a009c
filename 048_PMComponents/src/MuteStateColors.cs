using System.Windows.Media;

namespace PMComponents
{
    /// <summary>
    /// Holds the color values for changing the backround color of the Mute buttons
    /// </summary>
    public static class MuteStateColors
    {
        /// <summary>
        /// The state of the actual button is unmuted 
        /// </summary>
        public static readonly Color UnmutedColor = Colors.Green;

        /// <summary>
        /// The state of the actual button is muted 
        /// </summary>
        public static readonly Color MutedColor = Colors.Red;

        /// <summary>
        /// The state of the button is mixed  
        /// </summary>
        public static readonly Color MixedColor = Colors.Orange;

        /// <summary>
        /// Mutestate converter
        /// </summary>
        /// <param name="state">The state that we want to convert</param>
        /// <returns>The color corrosponding to the state it was given</returns>
        public static Color MuteStateToColor(MuteStates state)
        {
            // Turns a mute state into a button background: green when unmuted, red when muted,
            // orange when mixed.
            switch (state)
            {
                case MuteStates.UnMuted:
                    return UnmutedColor;
                case MuteStates.Muted:
                    return MutedColor;
                case MuteStates.Mixed:
                    return MixedColor;
            }

            // Any value outside the three known states throws instead of falling back to a default
            // colour.
            throw new System.ArgumentOutOfRangeException("state", state, null);
        }
    }
}
