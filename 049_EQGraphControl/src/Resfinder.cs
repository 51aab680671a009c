/*
 * An empty class whose type anchors the embedded-resource bitmap lookups for THIS_DLL.
 */
namespace EQGraphControl
{
	class Resfinder
	{
	}
}
