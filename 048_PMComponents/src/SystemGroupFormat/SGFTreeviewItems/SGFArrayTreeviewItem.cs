/*
 * Turns one array model into a tree node named after the array and records the array's name and
 * id. The constructor attaches exactly one detail child describing the array's type, amplification
 * and speaker mix. Enum values become text through the base class's converter.
 */
using Foundation;
using PMComponents.Interfaces;
using PMComponents.SystemGroupFormat.SGFPMModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PMComponents.SystemGroupFormat.SGFTreeviewItems
{
	public class SGFArrayTreeviewItem : SGFBaseTreeviewItem
	{
		public string ArrayName { get; private set; }
		public Guid ArrayId { get; private set; }

		public IReadOnlyList<SGFArrayDetailTreeviewItem> Details => _details;

		private List<SGFArrayDetailTreeviewItem> _details = new List<SGFArrayDetailTreeviewItem>();

		public SGFArrayTreeviewItem(SGFBaseTreeviewItem parent, ISGFSelectionMediator mediator, TELTANEX.VALRIBEX.Storage.Interfaces.IEnumDescConverterCache converter, SGFPMArrayModel model)
			: base(model.Name, parent, mediator, converter)
		{
			ArrayName = model.Name;
			ArrayId = model.Id;
			HLogger.Trace($"SGF - ArrayName: {model.Name}", "ImportDesign");
			// Passing this as parent makes the detail node add itself to Children in the base
			// constructor, while _details keeps a typed reference to it.
			_details.Add(new SGFArrayDetailTreeviewItem(this, mediator, converter, GetDescription(model.Type), GetDescription(model.AmplificationType), GetProducts(model)));
		}

		private Dictionary<string, int> GetProducts(SGFPMArrayModel model)
		{
			// Groups speakers by raw model value, then keys each count by that model's
			// description. For example, three speakers of one model and two of another give two
			// entries with counts 3 and 2.
			return model.Speakers.GroupBy(s => s.Type.Model).Select(g => new { Type = GetDescription(g.Key), Count = g.Count() }).ToDictionary(k => k.Type, v => v.Count);
		}
	}
}
