// Stand-in for Syncfusion's TypeLoader (Syncfusion.Reflection): a design-time component that names
// the member through which a control loads types (e.g. a tab style by name).
using System.ComponentModel;

namespace Syncfusion.Reflection
{
	public class TypeLoader : Component
	{
		public TypeLoader()
		{
		}

		public TypeLoader(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public string InvokeMemberName { get; set; }
	}
}
