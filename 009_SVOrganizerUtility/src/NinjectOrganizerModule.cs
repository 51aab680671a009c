/*
 * Registers the organizer's Ninject bindings and parses the mock XML resource once, when the
 * module loads.
 */
using Foundation.Interfaces;
using Ninject.Modules;

namespace SVOrganizerUtility
{
	public class NinjectOrganizerModule : NinjectModule
	{
		public override void Load()
		{
            var rootElement = System.Xml.Linq.XElement.Parse(Properties.Resources.MockOrganizedStructure);

			Bind<IMockOrganizedLineFactory>().To<MockOrganizedLineFactory>().InSingletonScope();
            // Every transient reader receives that same parsed rootElement.
            Bind<IMockXMLDataReader>().To<MockXMLDataReader>().InTransientScope().WithConstructorArgument("rootElement", rootElement);
            Bind<ITreeToLineElementsConverter>().To<TreeToLineElementsConverter>().InTransientScope();
			Bind<ILonelyTreeBranchCombiner>().To<LonelyTreeBranchCombiner>().InTransientScope();
			// Both interfaces map to SVLineOrganizer, and transient scope gives a new instance per
			// request.
			Bind<ISVLineOrganizer, ISVLineOrganizerWithCommands>().To<SVLineOrganizer>().InTransientScope();
		}
	}
}
