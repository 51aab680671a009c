/*
 * Describes the crossover and output-delay choices offered in combo boxes, and adds column and row
 * numbers to several WinForms controls. Each combo item keeps a display name and an object type,
 * and its properties switch on that type to derive a channel count, an input count, routing
 * strings or a delay figure. ToString returns the name, so a ComboBox shows that name when it
 * lists the item. The control subclasses only add two settable bytes and keep all other behaviour
 * of their WinForms base.
 */
using System;
using System.Windows.Forms;
using ValvavelTeltaNexControlLibrary;

namespace VALVAVEL.telvero.UberRack.Wizards
{
    /// <summary>
    /// Each item holds one name and one object type, both fixed at construction. All of its derived
    /// values come from switches on the type, so a type that no switch lists gives 0 or null
    /// instead of an error.
    /// </summary>
    public class XOverComboItem
    {
        string _name;
        UberRackTables.eObjTypes _type;

        /// <summary>
        /// Any eObjTypes value is accepted here, including ones that are not crossovers; those
        /// items report a len and num_inputs of 0 and no routes.
        /// </summary>
        public XOverComboItem(string name, UberRackTables.eObjTypes type)
        {
            _name = name;
            _type = type;
        }

        public override string ToString()
        {
            return (_name);
        }

        public string name
        {
            get { return (_name); }
        }

        public UberRackTables.eObjTypes type
        {
            get { return (_type); }
        }

        /// <summary>
        /// The total channel count for the type, for example 4 for ObjClassXover2x4 and 7 for
        /// ObjClassXover3x7. The order of the cases in a group does not matter, since each group
        /// returns a single value.
        /// </summary>
        public UInt16 len
        {
            get
            {
                switch (_type)
                {
                    case UberRackTables.eObjTypes.ObjClassXover1x1: return (1);

                    case UberRackTables.eObjTypes.ObjClassXover1x2:
                    case UberRackTables.eObjTypes.ObjClassXover2x2: return (2);

                    case UberRackTables.eObjTypes.ObjClassXover2x3:
                    case UberRackTables.eObjTypes.ObjClassXover1x3:
                    case UberRackTables.eObjTypes.ObjClassXover3x3: return (3);

                    case UberRackTables.eObjTypes.ObjClassXover2x4:
                    case UberRackTables.eObjTypes.ObjClassXover3x4:
                    case UberRackTables.eObjTypes.ObjClassXover4x4:
                    case UberRackTables.eObjTypes.ObjClassXover1x4: return (4);

                    case UberRackTables.eObjTypes.ObjClassXover2x5:
                    case UberRackTables.eObjTypes.ObjClassXover1x5: return (5);

                    case UberRackTables.eObjTypes.ObjClassXover2x6:
                    case UberRackTables.eObjTypes.ObjClassXover1x6:
                    case UberRackTables.eObjTypes.ObjClassXover3x6: return (6);

                    case UberRackTables.eObjTypes.ObjClassXover1x7:
                    case UberRackTables.eObjTypes.ObjClassXover2x7:
                    case UberRackTables.eObjTypes.ObjClassXover3x7: return (7);

                    case UberRackTables.eObjTypes.ObjClassXover1x8:
                    case UberRackTables.eObjTypes.ObjClassXover2x8:
                    case UberRackTables.eObjTypes.ObjClassXover4x8: return (8);

                    default: return (0);
                }
            }
        }

        /// <summary>
        /// The input count for the type, for example 3 for ObjClassXover3x6. Together with len it
        /// fixes the shape of the part, and every routing string returned below is exactly len
        /// characters long.
        /// </summary>
        public UInt16 num_inputs
        {
            get
            {
                switch (_type)
                {
                    // One input
                    case UberRackTables.eObjTypes.ObjClassXover1x1:
                    case UberRackTables.eObjTypes.ObjClassXover1x2:
                    case UberRackTables.eObjTypes.ObjClassXover1x3:
                    case UberRackTables.eObjTypes.ObjClassXover1x5:
                    case UberRackTables.eObjTypes.ObjClassXover1x6:
                    case UberRackTables.eObjTypes.ObjClassXover1x7:
                    case UberRackTables.eObjTypes.ObjClassXover1x8:
                    case UberRackTables.eObjTypes.ObjClassXover1x4: return (1);

                    // Two inputs
                    case UberRackTables.eObjTypes.ObjClassXover2x2:
                    case UberRackTables.eObjTypes.ObjClassXover2x3:
                    case UberRackTables.eObjTypes.ObjClassXover2x4:
                    case UberRackTables.eObjTypes.ObjClassXover2x5:
                    case UberRackTables.eObjTypes.ObjClassXover2x6:
                    case UberRackTables.eObjTypes.ObjClassXover2x7:
                    case UberRackTables.eObjTypes.ObjClassXover2x8: return (2);

                    // Three inputs
                    case UberRackTables.eObjTypes.ObjClassXover3x3:
                    case UberRackTables.eObjTypes.ObjClassXover3x4:
                    case UberRackTables.eObjTypes.ObjClassXover3x6:
                    case UberRackTables.eObjTypes.ObjClassXover3x7: return (3);

                    // Four inputs
                    case UberRackTables.eObjTypes.ObjClassXover4x4:
                    case UberRackTables.eObjTypes.ObjClassXover4x8: return (4);

                    default: return (0);
                }
            }
        }

        /// <summary>
        /// Returns a list of selectable routing strings. An empty string indicates that there is no legal routing option
        /// for that part. Xover parts that have 2 inputs have an empty output string since both inputs define the routing string
        /// </summary>
        public string[] getRouteOptions
        {
            // A new array is built on each call, so changing it does not affect later calls. Types
            // with no choice return null rather than an empty string or array, so callers must
            // check for null before indexing. Arrays hold two or four options.
            get
            {
                switch (_type)
                {
                    // One input
                    case UberRackTables.eObjTypes.ObjClassXover1x1: return (null);          // No routing option
                    // Options come in pairs where the second string is the first reversed, as "LH"
                    // and "HL" here. The same holds for every pair in this switch.
                    case UberRackTables.eObjTypes.ObjClassXover1x2: return (new string[] { "LH", "HL" });
                    case UberRackTables.eObjTypes.ObjClassXover1x3: return (new string[] { "LMH", "HML" });
                    case UberRackTables.eObjTypes.ObjClassXover1x4: return (new string[] { "SLMH", "HMLS" });
                    case UberRackTables.eObjTypes.ObjClassXover1x5:
                    case UberRackTables.eObjTypes.ObjClassXover1x6:
                    case UberRackTables.eObjTypes.ObjClassXover1x7:
                    case UberRackTables.eObjTypes.ObjClassXover1x8: return (null);          // No routing option

                    // Two inputs. Note - for the two input options, we don't bother storing the output routing, just the input.
                    // Two reasons for that - for the 2x4 option (and an assumed 2x8 option), the outputs have silent channels
                    // between them, and for 2x7 & 2x8 the input routings aren't symmetrical either.

                    case UberRackTables.eObjTypes.ObjClassXover2x2: return (null);          // No routing option

                    case UberRackTables.eObjTypes.ObjClassXover2x3: return (new string[] { "LHH", "HHL" });
                    // In the four-option arrays, the first pair keeps like letters together
                    // ("LLHH") and the second pair interleaves them ("LHLH"). In each pair the
                    // second string is the first reversed.
                    case UberRackTables.eObjTypes.ObjClassXover2x4: return (new string[] { "LLHH", "HHLL", "LHLH", "HLHL" });
                    case UberRackTables.eObjTypes.ObjClassXover2x5: return (new string[] { "SLLHH", "HHLLS", "SLHLH", "HLHLS" });
                    case UberRackTables.eObjTypes.ObjClassXover2x6: return (new string[] { "LLMMHH",  "HHMMLL", "LMHLMH", "HMLHML" });
                    case UberRackTables.eObjTypes.ObjClassXover2x7: return (new string[] { "SLLMMHH", "HHMMLLS", "SLMHLMH", "HMLHMLS" });
                    // For ObjClassXover2x8 the strings are 8 characters long to match len, which
                    // is why two S characters appear at one end.
                    case UberRackTables.eObjTypes.ObjClassXover2x8: return (new string[] { "SSLLMMHH", "HHMMLLSS", "SSLMHLMH", "HMLHMLSS" });

                    // Three inputs. same applies as 2 input options.
                    case UberRackTables.eObjTypes.ObjClassXover3x3: return (null);          // No routing option
                    case UberRackTables.eObjTypes.ObjClassXover3x4: return (new string[] { "LHHH", "HHHL" });
                    case UberRackTables.eObjTypes.ObjClassXover3x6: return (new string[] { "LLLHHH", "HHHLLL", "LHLHLH", "HLHLHL" });
                    case UberRackTables.eObjTypes.ObjClassXover3x7: return (new string[] { "SLLLHHH", "HHHLLLS", "SLHLHLH", "HLHLHLS" });

                    // Four inputs. same applies as 2 input options.
                    case UberRackTables.eObjTypes.ObjClassXover4x4: return (null);          // No routing option
                    case UberRackTables.eObjTypes.ObjClassXover4x8: return (new string[] { "LLLLHHHH", "HHHHLLLL", "LHLHLHLH", "HLHLHLHL" });

                    // Any type that is not a listed crossover also falls through to here, so it
                    // gets null like a part with no routing option.
                    default: return (null);
                }
            }
        }
    };

    /// <summary>
    /// Pairs a display name with a delay object type and a maximum length supplied by the caller.
    /// The class stores maxLen but never checks or uses it itself.
    /// </summary>
    public class OutDelayComboItem
    {
        string _name;
        uint _maxLen;
        UberRackTables.eObjTypes _type;

        /// <summary>
        /// maxLen is stored as given, with no range check; uint and UInt32 are the same type.
        /// </summary>
        public OutDelayComboItem(string name, UberRackTables.eObjTypes type, UInt32 maxLen)
        {
            _name = name;
            _type = type;
            _maxLen = maxLen;
        }

        public override string ToString()
        {
            return (_name);
        }

        public string name
        {
            get { return (_name); }
        }

        public UberRackTables.eObjTypes type
        {
            get { return (_type); }
        }

        public UInt32 maxLen
        {
            get { return (_maxLen); }
        }

        /// <summary>
        /// Maps each mono delay type to a fixed figure, each one double the one before it, for
        /// example ObjClass340DelayMono gives 340. Both ObjClass0DelayMono and any unlisted type
        /// give 0, so a result of 0 does not tell them apart.
        /// </summary>
        public UInt16 time
        {
            get
            {
                switch (type)
                {
                    case UberRackTables.eObjTypes.ObjClass0DelayMono: return (0);
                    case UberRackTables.eObjTypes.ObjClass85DelayMono: return (85);
                    case UberRackTables.eObjTypes.ObjClass170DelayMono: return (170);
                    case UberRackTables.eObjTypes.ObjClass340DelayMono: return (340);
                    case UberRackTables.eObjTypes.ObjClass680DelayMono: return (680);
                    case UberRackTables.eObjTypes.ObjClass1360DelayMono: return (1360);
                    default: return (0);
                }
            }
        }

    };


    // New classes with row & col number attached.
    // Easier way to track rows and cols in linq selections

    public class telveroComboBox : ComboBox
    {
        /// <summary>
        /// The col and row bytes hold values from 0 to 255 and have no range check. The default
        /// constructor sets both to 0, and the setters let them be changed after the control is
        /// built.
        /// </summary>
        byte _col, _row;

        public telveroComboBox() { _col = 0; _row = 0; }
        public telveroComboBox(byte col, byte row) { _col = col; _row = row; }

        public byte col { get { return (_col); } set { _col = value; } }
        public byte row { get { return (_row); } set { _row = value; } }
    };


    /// <summary>
    /// Same column and row pattern as telveroComboBox, applied to a CheckBox. The classes share no
    /// common base or interface for col and row, so code that reads them must cast to each concrete
    /// class.
    /// </summary>
    public class telveroCheckBox : CheckBox
    {
        byte _col, _row;

        public telveroCheckBox() { _col = 0; _row = 0; }
        public telveroCheckBox(byte col, byte row) { _col = col; _row = row; }

        public byte col { get { return (_col); } set { _col = value; } }
        public byte row { get { return (_row); } set { _row = value; } }
    };


    /// <summary>
    /// TextBox version of the same pattern. Position values are kept only on the control and are
    /// not tied to its Location or layout.
    /// </summary>
    public class telveroTextBox : TextBox
    {
        byte _col, _row;

        public telveroTextBox() { _col = 0; _row = 0; }
        public telveroTextBox(byte col, byte row) { _col = col; _row = row; }

        public byte col { get { return (_col); } set { _col = value; } }
        public byte row { get { return (_row); } set { _row = value; } }
    };


    /// <summary>
    /// RadioButton version. Grouping and checked-state behaviour come unchanged from RadioButton
    /// and do not depend on col or row.
    /// </summary>
    public class telveroRadioButton : RadioButton
    {
        byte _col, _row;

        public telveroRadioButton() { _col = 0; _row = 0; }
        public telveroRadioButton(byte col, byte row) { _col = col; _row = row; }

        public byte col { get { return (_col); } set { _col = value; } }
        public byte row { get { return (_row); } set { _row = value; } }
    };


    /// <summary>
    /// Panel version. A panel's col and row are separate from those of the controls it contains,
    /// and nothing here keeps them in step.
    /// </summary>
    public class telveroPanel : Panel
    {
        byte _col, _row;

        public telveroPanel() { _col = 0; _row = 0; }
        public telveroPanel(byte col, byte row) { _col = col; _row = row; }

        public byte col { get { return (_col); } set { _col = value; } }
        public byte row { get { return (_row); } set { _row = value; } }
    };


    /// <summary>
    /// Label version, with the same unchecked byte positions.
    /// </summary>
    public class telveroLabel : Label
    {
        byte _col, _row;

        public telveroLabel() { _col = 0; _row = 0; }
        public telveroLabel(byte col, byte row) { _col = col; _row = row; }

        public byte col { get { return (_col); } set { _col = value; } }
        public byte row { get { return (_row); } set { _row = value; } }
    };


    /// <summary>
    /// LinkLabel version. Link clicks are handled by the base class, and col and row are only there
    /// for the handler to read.
    /// </summary>
    public class telveroLinkLabel : LinkLabel
    {
        byte _col, _row;

        public telveroLinkLabel() { _col = 0; _row = 0; }
        public telveroLinkLabel(byte col, byte row) { _col = col; _row = row; }

        public byte col { get { return (_col); } set { _col = value; } }
        public byte row { get { return (_row); } set { _row = value; } }
    };


    /// <summary>
    /// TrackBar version for gain controls. Its value range comes from the TrackBar settings and is
    /// not affected by col or row.
    /// </summary>
    public class telveroGainTrackBar : TrackBar
    {
        byte _col, _row;

        public telveroGainTrackBar() { _col = 0; _row = 0; }
        public telveroGainTrackBar(byte col, byte row) { _col = col; _row = row; }

        public byte col { get { return (_col); } set { _col = value; } }
        public byte row { get { return (_row); } set { _row = value; } }
    };
}
