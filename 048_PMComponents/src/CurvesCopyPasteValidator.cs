/*
 * Decides whether a copied filter group may be pasted onto the current selection, through one
 * shared instance. SetCurrentCopyContext runs at copy time and records from
 * TargetSelector.SelectedVM whether the source was a circuit or an array group. isPasteValid later
 * compares that record with the then-selected view model, shows a message box on a mismatch and
 * returns false. Both methods throw if TargetSelector is not set.
 */
using PMComponents.Interfaces;
using Utilities;
using System;
using PMComponents.ViewModels;

namespace PMComponents
{
    public class CurvesCopyPasteValidator : IDisposable
    {
        #region Static And Singleton Managment

        /// <summary>
        /// Lazy in its default mode builds the single instance on first use of Instance in a
        /// thread-safe way, and the private constructor stops other code from creating more.
        /// </summary>
        private static readonly Lazy<CurvesCopyPasteValidator> lazy = new Lazy<CurvesCopyPasteValidator>(() => new CurvesCopyPasteValidator());

        public static CurvesCopyPasteValidator Instance { get { return lazy.Value; } }

        private CurvesCopyPasteValidator()
        { }

        #endregion

        #region Public Interface

        /// <summary>
        /// Return true if the target type is a valid paste context for the source type
        /// </summary>
        public bool isPasteValid()
        {
            var pasteValid = true;

            if (TargetSelector == null)
            {
                throw new Exception("Currently selected item is null.Please configure the selected item in group explorer");
            }

            // With the recorded kind at None, no rule applies and the method returns true without
            // any message.
            if (_copiedSourceItem != GroupSelectorType.None)
            {
                // Both branches compare exact runtime types with GetType, so a subclass of the
                // expected view model, or a null SelectedVM, is rejected.
                string invalidMsg = String.Empty;
                string title = "Array Calibration";

                //invalid circuit to array        
                if (_copiedSourceItem == GroupSelectorType.Circuit &&
                    (TargetSelector.SelectedVM == null || TargetSelector.SelectedVM.GetType() != typeof(CircuitBandpassGroupViewModel)))
                {
                    invalidMsg = "Circuit Filters cannot be pasted over Array Filters";
                    pasteValid = false;
                }

                //invalid array to circuit paste
                else if (_copiedSourceItem == GroupSelectorType.Array &&
                    (TargetSelector.SelectedVM == null || TargetSelector.SelectedVM.GetType() != typeof(GroupTemplateViewModel)))
                {

                    invalidMsg = "Array Filters cannot be pasted over Circuit Filters";
                    pasteValid = false;
                }

                if (!pasteValid)
                {
                    WPFMessageBox.Show(title, invalidMsg, WPFMessageBoxButtons.Ok);
                }
            }

            return pasteValid;
        }



        public void SetCurrentCopyContext()
        {
            if (TargetSelector == null)
            {
                throw new Exception("Currently selected item is null.Please configure the selected target in group explorer");
            }
            // Any selection that is not a CircuitBandpassGroupViewModel, including a null
            // SelectedVM, is recorded as Array; this is test accepts subclasses, which
            // isPasteValid does not.
            if (TargetSelector != null &&
               TargetSelector.SelectedVM is CircuitBandpassGroupViewModel)
            {
                _copiedSourceItem = GroupSelectorType.Circuit;
            }
            else
            {
                _copiedSourceItem = GroupSelectorType.Array;
            }
        }

        #endregion "Public Interface

        #region Private Interface

        private GroupSelectorType _copiedSourceItem;

        #endregion Private Interface

        #region IDispose Implemetation

        public IGroupingSelector TargetSelector { get; set; }

        /// <summary>
        /// Only the selector reference is dropped: the singleton stays alive and keeps its recorded
        /// kind, and both public methods throw until TargetSelector is assigned again.
        /// </summary>
        public void Dispose()
        {
            if (TargetSelector != null)
                TargetSelector = null;
        }

        #endregion
    }

}
