/*
 * Wraps an SGFModel; passing null creates a new one, while the parameterless constructor leaves
 * Data null.
 */
using LACModel.SGFData;

namespace LACModel
{
    public class SgfData
    {
        public SGFModel Data { get; set; }

        public SgfData() { }

        public SgfData(SGFModel data)
        {
            Data = data ?? new SGFModel();
        }
    }
}
