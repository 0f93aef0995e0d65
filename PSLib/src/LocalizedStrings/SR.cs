using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace Obsaro.PSLib.LocalizedStrings
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
	internal partial class SR
	{
		public static string ProtectionWeb_NoURL
		{
			get
			{
				return SR.ResMgr.GetString("ProtectionWeb_NoURL", SR.resourceCulture);
			}
		}

		public static string ProtectionWeb_InvalidServer
		{
			get
			{
				return SR.ResMgr.GetString("ProtectionWeb_InvalidServer", SR.resourceCulture);
			}
		}

		public static string ProtectionWeb_InvalidURL
		{
			get
			{
				return SR.ResMgr.GetString("ProtectionWeb_InvalidURL", SR.resourceCulture);
			}
		}

		public static string ProtectionWeb_Timeout
		{
			get
			{
				return SR.ResMgr.GetString("ProtectionWeb_Timeout", SR.resourceCulture);
			}
		}
	}
}
