using Caliburn.Micro;
using Foundation;
using Foundation.Interfaces;
using Foundation.Interfaces.Device;
using Foundation.Interfaces.Factories;
using FirmwareUpdateGUI;
using TELTANEX.VALRIBEX.Storage;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

namespace PMShell
{
    /// <summary>
    /// Factory for tool windows, forms and device addressers.
    /// </summary>
    public class PMFormFactory : IFormFactory 
    {
        /// <summary>
        /// Forms are registered with it so they are released through the composition root when they
        /// are done.
        /// </summary>
        protected IGrimReaper _grimReaper;

        /// <summary>
        /// Constructor, will throw an exception if the grim reaper is null.
        /// </summary>
        /// <param name="grimReaper">Grim reaper interface.</param>
        public PMFormFactory(IGrimReaper grimReaper)
        {
            // A null grim reaper would only fail later when a form is created, so it is rejected
            // here.
            if (grimReaper == null) throw new ArgumentNullException();
            _grimReaper = grimReaper;
        }

        /// <summary>
        /// Creates a Window of the specified type.
        /// </summary>
        /// <param name="type">Tool type.</param>
        /// <returns>A Window of the tool type.</returns>
        public Window CreateWindow(Tools type)
        {
            // Only the firmware update tool is supported; any other tool throws.
            switch (type)
            {
                case Tools.FirmwareUpdateTool:
                    return IoC.Get<FirmwareUpdateGUI.FirmwareUpdateGUI>();
            }

            throw new ArgumentException("No Tool found.");
        }

        /// <summary>
        /// Creates a Form of the specified type.
        /// </summary>
        /// <param name="type">Tool type.</param>
        /// <returns>A Form of the tool type.</returns>
        public System.Windows.Forms.Form Create(Tools type)
        {
            switch (type)
            {
                case Tools.FirmwareUpdateTool:
                    Form form = IoC.Get<FirmwareUpdateGUI.FWGUI>();

                        // Not top level so the form can be hosted inside another window instead of
                        // standing alone.
                        form.TopLevel = false;
                    // The form is released through ReleasedDoomedForm when the grim reaper calls
                    // back, not by the caller.
                    _grimReaper.SubscribeForFuneralInvitation(form, ReleasedDoomedForm);
                    return form;
            }

            throw new ArgumentException("No Tool found.");
        }

        /// <summary>
        /// Guards against the callback being handed something other than a Form; such calls are
        /// logged and ignored.
        /// </summary>
        private void ReleasedDoomedForm(object doomedForm)
        {
            if (!(doomedForm is Form))
            {
                TelnetLog.Fail("Illegal use of release callback was detected.");
                return;
            }
            Release((Form)doomedForm);
        }

        /// <summary>
        /// Creates a device addresser for the given address.
        /// </summary>
        public IDeviceAddresser Create(List<ushort> address)
        {
            return new DeviceAddresser(address);
        }

        /// <summary>
        /// Makes an addresser with no address.
        /// </summary>
        public ISingleAddresser Create()
        {
            return new DeviceAddresser();
        }

        /// <summary>
        /// Release the specified form.
        /// </summary>
        /// <param name="instance">Form to release.</param>
        private void Release(Form instance)
        {
            PMCompositionRoot.Instance.Release(instance);
        }

    }
}
