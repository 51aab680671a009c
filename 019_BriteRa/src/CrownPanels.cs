using CrownDRADETIACommon;
using Foundation;
using TELTANEX.VALRIBEX.Storage;

namespace BriteRa
{
    // The windows CrownFormManager and CrownBase name whose code is nowhere in the tree: each is
    // the plain parameter window of its node (CrownParameterForm), titled with its name.

    /// <summary>The product panel of a PIP node.</summary>
    public class BriteRaForm : CrownParameterForm
    {
        /// <summary>
        /// FormType is set after the base constructor returns, so any code in CrownParameterForm's
        /// constructor sees its default value.
        /// </summary>
        public BriteRaForm(Node node, FormTypes formType) : base(node) { FormType = formType; }
    }

    /// <summary>
    /// These forms differ only by type name; all of their behaviour comes from CrownParameterForm.
    /// </summary>
    public class PIPGeneralForm : CrownParameterForm { public PIPGeneralForm(Node node) : base(node) { } }
    public class PIPGeneralFormCN : CrownParameterForm { public PIPGeneralFormCN(Node node) : base(node) { } }
    public class PIPFoldbackFormCN : CrownParameterForm { public PIPFoldbackFormCN(Node node) : base(node) { } }
    public class PIPSigGenForm : CrownParameterForm { public PIPSigGenForm(Node node) : base(node) { } }
    public class PIPInputForm : CrownParameterForm { public PIPInputForm(Node node) : base(node) { } }
    public class PIPInputFormCN : CrownParameterForm { public PIPInputFormCN(Node node) : base(node) { } }
    public class PIPInputFormITECH : CrownParameterForm { public PIPInputFormITECH(Node node) : base(node) { } }
    public class PIPInputFormLITE : CrownParameterForm { public PIPInputFormLITE(Node node) : base(node) { } }
    public class ITechFactoryMode : CrownParameterForm { public ITechFactoryMode(Node node) : base(node) { } }
    /// <summary>
    /// The per-channel forms pass their channel on to the base constructor; the others take only
    /// the node.
    /// </summary>
    public class PIPCompressorForm : CrownParameterForm { public PIPCompressorForm(Node node, int channel) : base(node, channel) { } }
    public class PIPLimiterForm : CrownParameterForm { public PIPLimiterForm(Node node, int channel) : base(node, channel) { } }
    public class PIPAmpForm : CrownParameterForm { public PIPAmpForm(Node node, int channel) : base(node, channel) { } }
    public class PIPLoadForm : CrownParameterForm { public PIPLoadForm(Node node, int channel) : base(node, channel) { } }
}
