// Stand-in for Syncfusion.Windows.Forms.Tools.XPMenus.ImageExt (Essential Tools): the picture of a bar item as
// the designer stores it; it stands wherever an Image is taken.
using System;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	[Serializable]
	public class ImageExt
	{
		private readonly Image m_oImage;

		public ImageExt(Image oImage)
		{
			m_oImage = oImage;
		}

		/// <summary>The picture read from a stream, as a resource file holds it.</summary>
		public ImageExt(System.IO.Stream oStream)
			: this(Image.FromStream(oStream))
		{
		}

		public static implicit operator Image(ImageExt oImage)
		{
			return oImage == null ? null : oImage.m_oImage;
		}
	}
}
