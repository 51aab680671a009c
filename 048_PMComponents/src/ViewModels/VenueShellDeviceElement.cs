/*
 * Declares an empty public class with only a parameterless constructor, and turns off warning 1591
 * (missing XML comments) around it.
 */
#pragma warning disable 1591

namespace PMComponents.ViewModels
{
    public class VenueShellDeviceElement
    {
        #region Constructors
         
        public VenueShellDeviceElement()
        {
           
        }

        #endregion
    }
}
#pragma warning restore 1591
