using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EventLog;
using Foundation.Interfaces;

namespace TELTANEX.VALRIBEX.Storage.Products
{
    /// <summary>
    /// Loads the product plug-ins: every assembly beside this storage assembly (the
    /// application's folder) has its device node classes registered (ProductDefinitionNode), and each
    /// class name of each product becomes an entry of the product table.
    /// </summary>
    public class DllLoader : IProductHost, IStartupDependency
    {
        private readonly ProductInfoCollection _products;

        public DllLoader(ProductInfoCollection products)
        {
            _products = products;
        }

        /// <summary>The application's product load, first of its startup dependencies.</summary>
        public void Start()
        {
            LoadProductsForLoadSim(NodeCollectionManager.Instance, _products, null, this, null, null);
        }

        public void Stop()
        {
        }

        /// <summary>
        /// The load simulator's product load: all products of the plug-ins go into products, so
        /// that its venue file reader can create any device a file holds. The simulator shows no
        /// panels, so the control attribute factory, control repository and panel model it hands
        /// over are given nothing.
        /// </summary>
        public static void LoadProductsForLoadSim(NodeCollectionManager nodeManager, ProductInfoCollection products, object controlAttributeFactory,
                                                  IProductHost host, IControlAttributeRepository controlRepository, ISupportPanelsModel panelsModel)
        {
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(typeof(Node).Assembly.Location), "*.dll"))
            {
                try
                {
                    ProductDefinitionNode.Register(Assembly.LoadFrom(file));
                }
                catch (Exception e)
                {
                    // Not a .NET assembly, or one that cannot load here: it holds no products.
                    TeltaNexLog.Log(0, logType.Info, logCategory.SoftwareError, logPriority.Low, DateTime.Now, "DllLoader", file + ": " + e.Message);
                }
            }
            foreach (Type t in ProductDefinitionNode.RegisteredTypes)
            {
                ProductDefinitionNode pd = ProductDefinitionNode.Get(t);
                foreach (string name in pd.Names)
                    if (!products.Contains(name)) products.Add(new ProductInfo(name, pd));
            }
        }
    }
}
