/*
 * Exports a node's structure to an indented XML file on the current user's desktop: a Product
 * element holding each virtual device, then its objects, then each object's state variables.
 * WriteXmlFile walks virtual devices in name order and objects in address order, and hands each
 * state-variable collection to WriteStateVariablesToXml. That helper writes the common attributes
 * for each variable, and then takes one of two paths. CrownBaseSV variables get dB conversion,
 * masked flags and extra boolean markers, while other variables are written with raw values. Start
 * and end element calls must stay paired, because the writer tracks nesting.
 */
using Foundation;
using TELTANEX.VALRIBEX.Storage;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace CyriTix
{
    /// <summary>
    /// Static class containing helper methods for the Seldevel Node
    /// </summary>
    public static class NodeHelper
    {
        /// <summary>
        /// Offset subtracted when converting a raw value to a dB string
        /// </summary>
        private const int TELTANEX_TVVC_MM_OFFSET = 200;

        /// <summary>
        /// Raw steps per dB
        /// </summary>
        private const int HALF_DB = 2;

        /// <summary>
        /// Converts the min max to value string.
        /// </summary>
        /// <param name="val">The value.</param>
        /// <returns>The min max to value string.</returns>
        private static string MinMaxToValueString(object val)
        {
            // Takes off the offset and halves the result, so each raw step is half a dB. For
            // example, 180 gives (180-200)/2 = -10, shown as "-10", and 205 gives 2.5, shown as
            // "2.5". The "0.#" format keeps at most one decimal place.
            return ((Convert.ToSingle(val) - TELTANEX_TVVC_MM_OFFSET) / HALF_DB).ToString("0.#");
        }

        /// <summary>
        /// Generates an Xml file based on this Node.
        /// </summary>
        /// <param name="node">The node to write to file.</param>
        public static void WriteXmlFile(this Node node)
        {
            // The file name is the class name with every "/" and "Crown " removed, plus ".xml". A
            // null encoding makes XmlTextWriter use UTF-8.
            XmlTextWriter xmlFile = new XmlTextWriter(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + node.ClassName.Replace("/", "").Replace("Crown ", "") + ".xml", null) { Formatting = Formatting.Indented };
            xmlFile.WriteStartElement("Product");
            xmlFile.WriteAttributeString("ClassID", node.ClassID.ToString());
            xmlFile.WriteAttributeString("ClassName", node.ClassName);
            xmlFile.WriteStartElement("VirtualDevices");

            // Each VirtualDevice element closes at the end of this loop, once its Objects element
            // has closed.
            foreach (VirtualDevice vd in node.VirtualDevices.NameOrderedCollection)
            {
                xmlFile.WriteStartElement("VirtualDevice");
                xmlFile.WriteAttributeString("Name", vd.Name);
                xmlFile.WriteAttributeString("Index", vd.Index.ToString());
                xmlFile.WriteStartElement("Objects");

                // check the node manager object
                if (vd.StateVariables.Count > 0)
                {
                    // The node manager's own state variables go out as a pseudo-object at address
                    // 0, ahead of the address-ordered objects. This happens only when the virtual
                    // device has state variables.
                    xmlFile.WriteStartElement("Object");
                    xmlFile.WriteAttributeString("ClassID", node.NodeManager.ClassID.ToString());
                    xmlFile.WriteAttributeString("Name", node.NodeManager.Name);
                    xmlFile.WriteAttributeString("Address", "0");
                    xmlFile.WriteStartElement("StateVars");
                    WriteStateVariablesToXml(xmlFile, node.NodeManager.StateVariables);
                    xmlFile.WriteEndElement();
                    xmlFile.WriteEndElement();
                }

                foreach (TELTANEX.VALRIBEX.Storage.Object o in vd.Objects.AddressOrderedCollection)
                {
                    xmlFile.WriteStartElement("Object");
                    xmlFile.WriteAttributeString("ClassID", o.ClassID.ToString());
                    xmlFile.WriteAttributeString("Name", o.Name);
                    xmlFile.WriteAttributeString("Address", o.Address.ToString());
                    xmlFile.WriteStartElement("StateVars");
                    WriteStateVariablesToXml(xmlFile, o.StateVariables);
                    xmlFile.WriteEndElement();
                    xmlFile.WriteEndElement();
                }

                // Closes Objects and then VirtualDevice, in reverse order of how they were opened.
                xmlFile.WriteEndElement();
                xmlFile.WriteEndElement();
            }
            // Closes VirtualDevices and then Product. Close then flushes the output and releases
            // the file.
            xmlFile.WriteEndElement();
            xmlFile.WriteEndElement();

            xmlFile.Close();
        }

        /// <summary>
        /// Writes the state variables to an XML stream.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="stateVariables">The state variables.</param>
        private static void WriteStateVariablesToXml(XmlWriter writer, StateVariableCollection stateVariables)
        {
            // Variables are written in ID order. Each one becomes a single StateVar element.
            foreach (StateVariable sv in stateVariables.IDOrderedCollection)
            {
                writer.WriteStartElement("StateVar");
                writer.WriteAttributeString("ClassID", sv.ClassID.ToString());
                writer.WriteAttributeString("Name", sv.Name);
                writer.WriteAttributeString("ID", sv.ID.ToString());
                // DataType is written as its numeric byte value, not as its enum name.
                writer.WriteAttributeString("DataType", ((Byte)sv.DataType).ToString());

                if (sv is CrownBaseSV)
                {
                    var csv = sv as CrownBaseSV;

                    // dB-type variables have their Min, Max and Default run through
                    // MinMaxToValueString, so they appear in dB and not as raw steps.
                    if (csv.CrowndBType)
                    {
                        writer.WriteAttributeString("Min", MinMaxToValueString(sv.Min));
                        writer.WriteAttributeString("Max", MinMaxToValueString(sv.Max));

                        // Default is optional. A null DefaultValue leaves the attribute out rather
                        // than failing in the conversion.
                        if (sv.DefaultValue != null)
                            writer.WriteAttributeString("Default", MinMaxToValueString(sv.DefaultValue));
                    }
                    else
                    {
                        writer.WriteAttributeString("Min", sv.Min.ToString());
                        writer.WriteAttributeString("Max", sv.Max.ToString());

                        // String and ExtString variables never get a Default attribute on this
                        // path, even when one is set.
                        if (sv.DataType != eSvValueTypes.String && sv.DataType != eSvValueTypes.ExtString && sv.DefaultValue != null)
                            writer.WriteAttributeString("Default", sv.DefaultValue.ToString());
                    }

                    // The HasMinMax and Momentary bits are cleared before the value is narrowed to
                    // a byte. Momentary is written on its own as "Mom" below.
                    writer.WriteAttributeString("Flags", ((Byte)(sv.Flags & ~(SVFlags.HasMinMax | SVFlags.Momentary))).ToString());

                    // A zero step size leaves the StepSize attribute out.
                    if (csv.StepSize != 0.0)
                        writer.WriteAttributeString("StepSize", csv.StepSize.ToString());

                    if (csv.FirmwareOnly)
                        writer.WriteAttributeString("Fw", "True");

                    if (csv.DeveloperOnly)
                        writer.WriteAttributeString("Dev", "True");

                    if (csv.ReadOnly)
                        writer.WriteAttributeString("RO", "True");

                    if (csv.Momentary)
                        writer.WriteAttributeString("Mom", "True");

                    if (csv.IncludeInPreset)
                        writer.WriteAttributeString("Pre", "True");

                    if (csv.CrowndBType)
                        writer.WriteAttributeString("CrowndB", "True");

                    // For Crown variables, a non-empty EnumValues list takes priority. UnitStrings
                    // are written only when there are no enum values.
                    if (csv.EnumValues != null && csv.EnumValues.Count > 0)
                    {
                        // write this sv's enums
                        writer.WriteStartElement("Enums");
                        foreach (var enumName in csv.EnumValues)
                        {
                            writer.WriteStartElement("Enum");
                            writer.WriteString(enumName);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    else if (sv.UnitStrings != null && sv.UnitStrings.Length > 0)
                    {
                        // write this sv's enums
                        writer.WriteStartElement("Enums");
                        foreach (var e in sv.UnitStrings)
                        {
                            writer.WriteStartElement("Enum");
                            writer.WriteString(e);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }

                }
                else
                {
                    // Variables that are not CrownBaseSV keep their raw values, with no dB
                    // conversion and no flag masking.
                    writer.WriteAttributeString("Min", sv.Min.ToString());
                    writer.WriteAttributeString("Max", sv.Max.ToString());

                    if (sv.DefaultValue != null)
                        writer.WriteAttributeString("Default", sv.DefaultValue.ToString());

                    // The flags here go out unmasked, so HasMinMax and Momentary keep their bits.
                    writer.WriteAttributeString("Flags", ((Byte)sv.Flags).ToString());

                    // UnitStrings take priority over UnitValues. Each UnitValues entry is written
                    // using ToString.
                    if (sv.UnitStrings != null && sv.UnitStrings.Length > 0)
                    {
                        // write this sv's enums
                        writer.WriteStartElement("Enums");
                        foreach (var e in sv.UnitStrings)
                        {
                            writer.WriteStartElement("Enum");
                            writer.WriteString(e);
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                    else if (sv.UnitValues != null && sv.UnitValues.Length > 0)
                    {
                        // write this sv's enums
                        writer.WriteStartElement("Enums");
                        foreach (var e in sv.UnitValues)
                        {
                            writer.WriteStartElement("Enum");
                            writer.WriteString(e.ToString());
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                    }
                }

                // Closes this StateVar element, after any nested Enums element has closed.
                writer.WriteEndElement();
            }
        }
    }
}
