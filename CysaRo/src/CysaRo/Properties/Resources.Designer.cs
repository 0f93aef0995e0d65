namespace CysaRo.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        // Properties
        internal static Bitmap BtnDown
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("BtnDown", resourceCulture);
            }
        }

        internal static Bitmap BtnUp
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("BtnUp", resourceCulture);
            }
        }

        internal static Bitmap CloseIcon
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("CloseIcon", resourceCulture);
            }
        }

        internal static Bitmap ObsaroBG
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ObsaroBG", resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap GridBtnAdd
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("GridBtnAdd", resourceCulture);
            }
        }

        internal static Bitmap GridBtnDelete
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("GridBtnDelete", resourceCulture);
            }
        }

        internal static Bitmap main_paste
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("main_paste", resourceCulture);
            }
        }

        internal static Bitmap paste_plain
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("paste_plain", resourceCulture);
            }
        }

        internal static Bitmap pasteclipboardimage
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("pasteclipboardimage", resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("CysaRo.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
