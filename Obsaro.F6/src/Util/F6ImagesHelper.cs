/*
 * Supplies the embedded bitmaps used by the F6 user interface: a two-image contact/potential list,
 * a list of impedance zone help pictures, and single help pictures chosen by zone element type.
 * All loading goes through the protected GetBitmap override, which the static members reach
 * through one private instance created in the static constructor. Both image lists are built on
 * the first read of their property and kept in static fields afterwards, so later reads return the
 * same ImageList.
 */
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.Util;

namespace Obsaro.F6.Util
{
	public class F6ImagesHelper : GeneralImagesHelper
	{
		/// <summary>
		/// The values match the indices at which BuildContactPotentialList adds its images, and
		/// None lies outside the list.
		/// </summary>
		public enum EContactPotentialImage
		{
			None = -1,
			Contact = 0,
			Potential = 1
		}

		private static ImageList s_oContactPotentialList;
		private static ImageList s_oImpedZoneHelpList;
		/// <summary>
		/// This instance is needed because GetBitmap is an instance override; the constructor is
		/// protected, so this is the only instance the class makes itself.
		/// </summary>
		private static F6ImagesHelper s_oThisInstance;

		static F6ImagesHelper()
		{
			s_oThisInstance = new F6ImagesHelper();
		}

		protected F6ImagesHelper()
		{
		}

		public static ImageList ContactPotentialImageList
		{
			get
			{
				// The field is null only before the first read, because the build assigns it
				// before filling it.
				if(s_oContactPotentialList == null)
				{
					BuildContactPotentialList();
				}
				return s_oContactPotentialList;
			}
		}

		public static ImageList ImpedZoneHelpList
		{
			get
			{
				if(s_oImpedZoneHelpList == null)
				{
					BuildImpedZoneHelpList();
				}
				return s_oImpedZoneHelpList;
			}
		}

		private static void BuildContactPotentialList()
		{
			s_oContactPotentialList = new ImageList();
			// ImageList scales the images added to it to this size.
			s_oContactPotentialList.ImageSize = new Size(24, 24);

			Bitmap oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.contact.bmp");
			// MakeTransparent with no argument makes the bitmap's lower-left pixel color
			// transparent; the help images below are not treated this way.
			oImage.MakeTransparent();
			s_oContactPotentialList.Images.Add(oImage);

			oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.potential.bmp");
			oImage.MakeTransparent();
			s_oContactPotentialList.Images.Add(oImage);

			s_oContactPotentialList.TransparentColor = Color.Transparent;
		}

		private static void BuildImpedZoneHelpList()
		{
			s_oImpedZoneHelpList = new ImageList();
			// Holds eleven images in the order they are added here, so any index into the list
			// depends on this order.
			s_oImpedZoneHelpList.ImageSize = new Size(256, 256);

			Bitmap oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpMho.bmp");
			s_oImpedZoneHelpList.Images.Add(oImage);

			oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpOMho.bmp");
			s_oImpedZoneHelpList.Images.Add(oImage);

			oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpQuadCartesian.bmp");
			s_oImpedZoneHelpList.Images.Add(oImage);

			oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpQuadPolar.bmp");
			s_oImpedZoneHelpList.Images.Add(oImage);

			oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpQuad1.bmp");
			s_oImpedZoneHelpList.Images.Add(oImage);

			oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpQuad2.bmp");
			s_oImpedZoneHelpList.Images.Add(oImage);

			oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpPent.bmp");
			s_oImpedZoneHelpList.Images.Add(oImage);

			oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpBullet.bmp");
			s_oImpedZoneHelpList.Images.Add(oImage);

			oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpTriangle.bmp");
			s_oImpedZoneHelpList.Images.Add(oImage);

			oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpLens.bmp");
			s_oImpedZoneHelpList.Images.Add(oImage);

			oImage = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpTomato.bmp");
			s_oImpedZoneHelpList.Images.Add(oImage);

			s_oImpedZoneHelpList.TransparentColor = Color.Transparent;
		}

		protected override Bitmap GetBitmap(string sName)
		{
			// Passes this type rather than the base type to the base loader, together with the
			// full resource name.
			return BasicGetBitmap(typeof(F6ImagesHelper), sName);
		}

		public static Bitmap GetImpedanceZoneHelp(EZoneElementType eZoneType)
		{
			// Stays null for any zone type not matched below, so callers must handle a null
			// result.
			Bitmap oHelp = null;

			switch(eZoneType)
			{
				case EZoneElementType.Mho:
					// Each call loads through GetBitmap instead of reading ImpedZoneHelpList, and
					// unlike that list this switch also covers Poly.
					oHelp = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpMho.bmp");
					break;

				case EZoneElementType.OMho:
					oHelp = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpOMho.bmp");
					break;

				case EZoneElementType.QuadCartesian:
					oHelp = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpQuadCartesian.bmp");
					break;

				case EZoneElementType.QuadPolar:
					oHelp = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpQuadPolar.bmp");
					break;

				case EZoneElementType.Quad1:
					oHelp = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpQuad1.bmp");
					break;

				case EZoneElementType.Quad2:
					oHelp = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpQuad2.bmp");
					break;

				case EZoneElementType.Pent:
					oHelp = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpPent.bmp");
					break;

				case EZoneElementType.Poly:
					oHelp = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpPoly.bmp");
					break;

				case EZoneElementType.Bullet:
					oHelp = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpBullet.bmp");
					break;

				case EZoneElementType.Triangle:
					oHelp = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpTriangle.bmp");
					break;

				case EZoneElementType.LensTomatoRatio:
					oHelp = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpLens.bmp");
					break;

				case EZoneElementType.LensTomatoWidth:
					oHelp = s_oThisInstance.GetBitmap("Obsaro.F6.image.HelpTomato.bmp");
					break;
			}

			return oHelp;
		}
	}
}
