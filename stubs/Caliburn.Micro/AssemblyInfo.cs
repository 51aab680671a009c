// Stands in for Caliburn.Micro (2.x/3.x): maps the XAML namespace http://www.caliburnproject.org to this assembly.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.caliburnproject.org", "Caliburn.Micro")]
[assembly: XmlnsPrefix("http://www.caliburnproject.org", "cal")]
