using Foundation.Interfaces;
using TELTANEX.VALRIBEX.Controls;
using TELTANEX.VALRIBEX.Storage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CyriTix
{
    /// <summary>
    /// Master Product form for products which support preset recall to allow templates to modify any buttons required
    /// </summary>
    public abstract class CrownRecallSupportMasterProductForm : CrownMasterProductForm
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public CrownRecallSupportMasterProductForm() : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nodes"></param>
        public CrownRecallSupportMasterProductForm(List<PanelNode> nodes) : base(nodes)
        {
        }
        #endregion Constructors
        
        #region Overrides/Virtual methods
        /// <summary>
        /// Initializes the change handlers.
        /// </summary>
        protected override void InitializeChangeHandlers()
        {
            base.InitializeChangeHandlers();

            // Buttons start from the nodes' current state; later changes arrive through the event
            // hooked below.
            SetPresetRecallButtons();

            // Hook nodes for AllowPresetRecallChanged
            // These must be released in uninitialize
            foreach (var node in _NodeList.Select(pn => pn.GetNode()).OfType<IAllowPresetRecall>())
            {
                // Removing first keeps one subscription per node even if initialization runs
                // twice.
                node.AllowPresetRecallChanged -= CNode_AllowPresetRecallChanged;
                node.AllowPresetRecallChanged += CNode_AllowPresetRecallChanged;
            }
        }

        /// <summary>
        /// Uninitializes the change handlers.
        /// </summary>
        protected override void UninitializeChangeHandlers()
        {
            base.UninitializeChangeHandlers();

            // Unhook nodes for AllowPresetRecallChanged
            foreach (var node in _NodeList.Select(pn => pn.GetNode()).OfType<IAllowPresetRecall>())
            {
                // Must unhook every node hooked in initialize, or the nodes keep the form
                // reachable and keep calling it.
                node.AllowPresetRecallChanged -= CNode_AllowPresetRecallChanged;
            }
        }

        /// <summary>
        /// Clients should implement this to enable/disable any preset recall buttons.
        /// </summary>
        protected abstract void SetPresetRecallButtons(bool isEnable);
        #endregion Overrides/Virtual methods
       
        #region Methods
        /// <summary>
        /// Call any time any IAllowPresetRecall items change state (handler)
        /// </summary>
        private void CNode_AllowPresetRecallChanged(object sender, EventArgs e)
        {
            SetPresetRecallButtons();
        }
        
        /// <summary>
        /// Call any time any IAllowPresetRecall items change state
        /// </summary>
        private void SetPresetRecallButtons()
        {
            // Buttons are enabled unless a node disallows recall. With no IAllowPresetRecall
            // nodes, they stay enabled.
            bool isEnable = true;

            foreach (Node pcUI in _NodeList.Select(pn => pn.GetNode()))
            {
                // Nodes without the interface, and null nodes, are skipped.
                IAllowPresetRecall allowPresetRecallNode = pcUI as IAllowPresetRecall;

                if (allowPresetRecallNode != null)
                {
                    if (!allowPresetRecallNode.AllowPresetRecall)
                    {
                        isEnable = false;
                        // One disallowing node is enough, so the rest need not be checked.
                        break;
                    }
                }
            }

            SetPresetRecallButtons(isEnable);
        }
        #endregion Methods
    }
}
