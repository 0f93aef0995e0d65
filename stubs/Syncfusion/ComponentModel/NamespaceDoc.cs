// Stand-in for Syncfusion.ComponentModel (Essential Studio): the grid files import this namespace but use none of its types.
namespace Syncfusion.ComponentModel
{
	internal static class NamespaceDoc
	{
	}
}
