using System.Collections.Generic;
using Foundation;
using TELTANEX.VALRIBEX.Controls;
using Utilities;

namespace CybeVel
{
    public partial class CybeVelBase
    {
        /// <summary>The product panel (the node's own address, object 0) is the PPA panel over this node.</summary>
        public override FormProxy FormFactory(FormId formId, FormTypes formType)
        {
            if (formId.obj != 0)
                return null;
            ProductFormPPA form = new ProductFormPPA(new List<PanelNode> { new PanelNode(this) });
            return new FormProxy(form, formId, form.FormsAvailable, formType);
        }
    }
}
