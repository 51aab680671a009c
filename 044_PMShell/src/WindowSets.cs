/*
 * Converts the venue file's window sets to and from XML. ToXml writes a WindowSets element holding
 * one WindowSet per set and one Form per panel state, and FromXml reads that same shape back into
 * a new list. Both methods must use the same attribute names, since FromXml reads exactly those
 * ToXml writes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Foundation;
using Utilities;

namespace PMShell
{
    /// <summary>
    /// The venue file's opened-windows entry: every window set with the state of each panel in it.
    /// </summary>
    public static class WindowSets
    {
        public static XElement ToXml(List<FormStateCollection> windowSets)
        {
            // A null Name or Caption is written as an empty string, so after a round trip it comes
            // back as "" rather than null.
            return new XElement("WindowSets",
                windowSets.Select(set => new XElement("WindowSet",
                    new XAttribute("Name", set.Name ?? string.Empty),
                    new XAttribute("Caption", set.Caption ?? string.Empty),
                    set.Select(form => new XElement("Form",
                        new XAttribute("FormId", form.FormId),
                        new XAttribute("FormType", form.FormType),
                        new XAttribute("WindowState", form.WindowState),
                        new XAttribute("X", form.Location.X),
                        new XAttribute("Y", form.Location.Y),
                        new XAttribute("IsFloating", form.IsFloating),
                        new XAttribute("IsRecyclePoint", form.IsRecyclePoint),
                        new XAttribute("LoadInDesigner", form.LoadInDesigner))))));
        }

        public static List<FormStateCollection> FromXml(XElement element)
        {
            var windowSets = new List<FormStateCollection>();
            // Children with other names are skipped, and an element with no WindowSet children
            // gives an empty list.
            foreach (XElement setElement in element.Elements("WindowSet"))
            {
                var set = new FormStateCollection((string)setElement.Attribute("Name"))
                {
                    Caption = (string)setElement.Attribute("Caption")
                };
                foreach (XElement formElement in setElement.Elements("Form"))
                {
                    set.Add(new FormState(FormId.Parse((string)formElement.Attribute("FormId")),
                        (FormTypes)Enum.Parse(typeof(FormTypes), (string)formElement.Attribute("FormType")))
                    {
                        // A missing or unreadable attribute makes Enum.Parse or the int and bool
                        // casts throw, so one bad Form stops the whole read.
                        WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), (string)formElement.Attribute("WindowState")),
                        Location = new Point((int)formElement.Attribute("X"), (int)formElement.Attribute("Y")),
                        IsFloating = (bool)formElement.Attribute("IsFloating"),
                        IsRecyclePoint = (bool)formElement.Attribute("IsRecyclePoint"),
                        LoadInDesigner = (bool)formElement.Attribute("LoadInDesigner")
                    });
                }
                windowSets.Add(set);
            }
            return windowSets;
        }
    }
}
