/*
 * Builds the one detail leaf shown under an array node. It holds three labelled display strings
 * for type, amplifier and products, and traces them under the ImportDesign category.
 */
using Foundation;
using PMComponents.Interfaces;
using System.Linq;

namespace PMComponents.SystemGroupFormat.SGFTreeviewItems
{
	public class SGFArrayDetailTreeviewItem : SGFBaseTreeviewItem
	{
		public string Type { get; private set; }
		public string Amplification { get; private set; }
		public string ProductsDetail { get; private set; }

		public SGFArrayDetailTreeviewItem(SGFBaseTreeviewItem parent, ISGFSelectionMediator mediator, TELTANEX.VALRIBEX.Storage.Interfaces.IEnumDescConverterCache converter, string type,
			string amplification, System.Collections.Generic.Dictionary<string, int> products)
			: base("ArrayDetail", parent, mediator, converter)
		{
			Type = "Type : " + type;
			Amplification = "Amplifier : " + amplification;
			// Each product renders as "(count) name" and entries are joined by ", ", so {X:3, Y:1}
			// gives "Products : (3) X, (1) Y". An empty dictionary gives "Products : ".
			ProductsDetail = "Products : " + string.Join(", ", products.Select(p => string.Format("({0}) {1}", p.Value, p.Key)));
			HLogger.Trace($"SGF - ArrayDetails: {Type}, {Amplification}, {ProductsDetail}", "ImportDesign");
		}
	}
}
