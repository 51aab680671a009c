/*
 * Holds the image keys, step instruction texts and image URI template that the speaker builder
 * uses. ChoosePresetFileText takes the amplifier name as {0}.
 */
namespace PMComponents
{
    public static class SpeakerBuilderData
    {
        public static readonly string GenericImages = "GenericImages";
        public static readonly string PassiveImage = "1Way";
        public static readonly string BiAmpImage = "2Way";
        public static readonly string TriAmpImage = "3Way";
        public static readonly string QuadAmpImage = "4Way";

        public static readonly string SelectSpeakerTypeText =
            "Choose the type of loudspeaker that you would like to add and the kind of amplifiers that will power it.";

        public static readonly string SelectSpeakerImageText =
            "Select an image to display for this loudspeaker.";

        public static readonly string ChoosePresetFileText =
            "Choose a preset file for the {0} and the channel to copy for each band on this loudspeaker.";

        public static readonly string SelectBandpassesText =
            "Select the different bandpasses used on this loudspeaker.";

        /// <summary>
        /// {0} is replaced by an image key such as "2Way", which gives a pack URI to a PNG in the
        /// PMComponents assembly. The builder uses it both for display and to load the bitmap for
        /// its pixel size.
        /// </summary>
        public static readonly string ImagePath = "pack://application:,,,/PMComponents;component/Resources/Generic Speakers/{0}.png";
    }
}
