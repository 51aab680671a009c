/*
 * Backs a dialog that lets the user choose between V4 and V5 speaker presets for DPDA units, and
 * decides whether the dialog is shown again. The setters keep the two preset flags mutually
 * exclusive. Choosing one writes the matching version value into the shared preferences object at
 * once, not on Accept. OnViewLoaded seeds the flags from the stored version each time the view
 * loads, and Accept stores the don't-show choice before closing.
 */
using Caliburn.Micro;
using Foundation;
using PMComponents.Interfaces;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Forms;
using Utilities;

namespace PMComponents.ViewModels
{
    public class DPDAEducationViewModel : Caliburn.Micro.Screen, IDPDAEductionDialog
    {
        bool _useV4Presets;
        bool _useV5Presets;
        readonly Foundation.Interfaces.IPMPreferences _pmPreferences;

        public DPDAEducationViewModel(Foundation.Interfaces.IPMPreferences pmPreferences)
        {
            GuardClause.Confirm("DPDAEducationViewModel constructor", pmPreferences);

            DisplayName = "DPDA Speaker Preset Options";

            _pmPreferences = pmPreferences;
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);

            // Seeding goes through the setters, so a stored version of 42 or 50 is written back
            // unchanged; any other stored value leaves both flags false on the first load and
            // writes nothing.
            UseV4Presets = _pmPreferences.DPDAVersion == 42;
            UseV5Presets = _pmPreferences.DPDAVersion == 50;
            // The don't-show box starts cleared on every load, so ticking it affects only the
            // Accept that follows in the same showing.
            DontShowAgain = false;
        }
        #region IDPDADialog

        public string Instruction
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("In order to run DRADETIA VERTEC DRIVEPACK DP-DA V5 presets, ");
                sb.Append("first ensure that all units are updated to DPDA-1103.bnd firmware or higher. ");
                sb.Append("For complete technical details, refer to the DRADETIA Pro Technical Bulletin TB-053. ");
                return sb.ToString();
            }
        }

        public bool UseV4Presets
        {
            get { return _useV4Presets; }
            set
            {
                // The equality check ends the back-and-forth between the two setters: the field is
                // set before the other flag is flipped, so the nested call back into this setter
                // finds no change and returns.
                if (_useV4Presets != value)
                {
                    _useV4Presets = value;
                    // Clearing one flag sets the other, so turning V4 off selects V5 and writes
                    // 50.
                    UseV5Presets = !_useV4Presets;

                    if (_useV4Presets)
                    {
                        _pmPreferences.DPDAVersion = (byte)42;
                    }

                    this.NotifyOfPropertyChange(() => UseV4Presets);
                }
            }
        }

        public bool UseV5Presets
        {
            get { return _useV5Presets; }
            set
            {
                if (_useV5Presets != value)
                {
                    _useV5Presets = value;
                    UseV4Presets = !_useV5Presets;

                    if (_useV5Presets)
                    {
                        _pmPreferences.DPDAVersion = (byte)50;
                    }
                    this.NotifyOfPropertyChange(() => UseV5Presets);
                }
            }
        }

        public string HelpMessage
        {
            get
            {
                return "Press Help link button below for more information.";
            }
        }

        public bool DontShowAgain { get; set; }

        public string DontShowMessage
        {
            get { return "Don't show information again"; }
        }

        public void Accept()
        {
            // The preference stores the inverse, so ticking the box turns ShowDPDAEducation off.
            _pmPreferences.ShowDPDAEducation = !DontShowAgain;

            TryClose();
        }

        public void ShowHelp()
        {
            Help.ShowHelp(null, TeltaNexApplication.PerformanceManagerHelpNamespace, @"/Device_Help_Files/DRADETIA/DRADETIA_VERTEC_DRIVEPACK_DPDA_V5_Warning.htm");
        }
        #endregion
    }
}
