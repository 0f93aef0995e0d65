/*
 * Supplies shared WinForms ImageLists that are loaded from bitmaps embedded as manifest resources,
 * along with image file extension and MIME helpers. Each list property builds its list on first
 * read and keeps it in a static field. The builders load every image through GetBitmap on the
 * single instance made by the static constructor, apply transparency, and add the images in a
 * fixed order. The nested enums give those positions names, with -1 meaning no image. The
 * extension lists, GetMimeType and IsValidLogoFile are plain lookups that need no list.
 */
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace Obsaro.Util
{
    public class GeneralImagesHelper
    {
        #region Constructor and Static Variables

        /// <summary>
        /// Each list stays null until its property is first read. It then holds the list built for
        /// it for the rest of the process.
        /// </summary>
        private static ImageList s_oIkkaImageList;
        private static ImageList s_oCircleImageList;
        private static ImageList s_oPassFailImageList;
        private static ImageList s_oThreeStateCheckboxList;
        private static ImageList s_oWebServiceConnectedList;
        private static ImageList s_oLockedUnlockedList;
        private static ImageList s_oSmallArrowsImageList;

        /// <summary>
        /// Builds a new array on each read, so a caller that changes the array affects no other
        /// caller.
        /// </summary>
        public static string[] SupportedImageExtensions
        {
            get
            {
                return new string[] {
                    ".gif", ".bmp", ".jpeg", ".jpg", ".png", ".ico", ".tiff"
                };
            }
        }


        /// <summary>
        /// This is the set that IsValidLogoFile accepts: the general list without .ico and .tiff.
        /// </summary>
        public static string[] SupportedSSRSLogos
        {
            get
            {
                return new string[]{ ".gif", ".bmp", ".jpeg", ".jpg", ".png" }; 
            }
        }
        static GeneralImagesHelper()
        {
            // We can't do this the normal way because it breaks the test cases, because you are not allowed to create Controls in the static constructor.
            s_oThisInstance = new GeneralImagesHelper();
        }


        /// <summary>
        /// Protected, so only the static constructor and derived types can create an instance. The
        /// one instance exists to call GetBitmap from the static builders.
        /// </summary>
        protected GeneralImagesHelper()
        {

        }



        #endregion
        #region The IKKA Image List

        /// <summary>
        /// On the first read the list is built, and every later read returns the same ImageList
        /// object. Any change a caller makes to the list is therefore seen by every other user.
        /// </summary>
        public static ImageList IkkaCheckmarkImageList
        {
            get
            {
                if (s_oIkkaImageList == null)
                {
                    BuildIkkaList();
                }
                return s_oIkkaImageList;
            }
        }


        /// <summary>
        /// Indexes 0 to 3 follow ECircleImage: red, yellow, green, white.
        /// </summary>
        public static ImageList CircleImageList
        {
            get
            {
                if (s_oCircleImageList == null)
                {
                    BuildCirclesList();
                }
                return s_oCircleImageList;
            }
        }


        /// <summary>
        /// Index 0 is a blank image, so the four status images sit at indexes 1 to 4.
        /// </summary>
        public static ImageList PassFailImageList
        {
            get
            {
                if (s_oPassFailImageList == null)
                {
                    BuildPassFailList();
                }
                return s_oPassFailImageList;
            }
        }

        /// <summary>
        /// Index 0 is locked and index 1 is unlocked, matching ELockUnlockImage.
        /// </summary>
        public static ImageList LockedUnlockedList
        {
            get
            {
                if (s_oLockedUnlockedList == null)
                {
                    BuildLockedUnlockedList();
                }
                return s_oLockedUnlockedList;
            }
        }


        /// <summary>
        /// Indexes follow ECheckBoxImage: unchecked, checked, indeterminate.
        /// </summary>
        public static ImageList ThreeStateCheckboxImageList
        {
            get
            {
                if (s_oThreeStateCheckboxList == null)
                {
                    BuildThreeStateCheckboxList();
                }
                return s_oThreeStateCheckboxList;
            }
        }

        /// <summary>
        /// Index 0 is connected and index 1 is unconnected, matching EWebServiceConnImage.
        /// </summary>
        public static ImageList WebServiceConnectedList
        {
            get
            {
                if (s_oWebServiceConnectedList == null)
                {
                    BuildWebServiceConnectedList();
                }
                return s_oWebServiceConnectedList;
            }
        }


        /// <summary>
        /// Indexes follow ESmallArrowsImage: right, down, left, up.
        /// </summary>
        public static ImageList SmallArrowsImageList
        {
            get
            {
                if (s_oSmallArrowsImageList == null)
                {
                    BuildSmallArrowsImageList();
                }
                return s_oSmallArrowsImageList;
            }
        }


        /// <summary>
        /// Builds four 24x24 images in EIkkaCheckmarkImage order. Moving an Add shifts every later
        /// index.
        /// </summary>
        private static void BuildIkkaList()
        {
            s_oIkkaImageList = new ImageList();

            // Make the image list size 24x24
            s_oIkkaImageList.ImageSize = new Size(24, 24);

            // Index 0 -- Ikka License
            Bitmap bmpIkka = s_oThisInstance.GetBitmap("CysaRo.Images.ikka.bmp");
            // With no argument, MakeTransparent keys on the colour of the bitmap's lower-left
            // pixel. The last two images in this list name Magenta explicitly instead.
            bmpIkka.MakeTransparent();
            s_oIkkaImageList.Images.Add(bmpIkka);

            // Index 1 -- Check mark for user mode/realy mode
            bmpIkka = s_oThisInstance.GetBitmap("CysaRo.Images.zcheckgr.bmp");
            bmpIkka.MakeTransparent();
            s_oIkkaImageList.Images.Add(bmpIkka);

            // Index 2 -- Relay is searching.
            bmpIkka = s_oThisInstance.GetBitmap("CysaRo.Images.searching.bmp");
            bmpIkka.MakeTransparent(Color.Magenta);
            s_oIkkaImageList.Images.Add(bmpIkka);

            // Index 3 -- IKKA is in Simulator mode
            bmpIkka = s_oThisInstance.GetBitmap("CysaRo.Images.simulator.bmp");
            bmpIkka.MakeTransparent(Color.Magenta);
            s_oIkkaImageList.Images.Add(bmpIkka);

            // MakeTransparent has already put the transparency into each bitmap's alpha, so
            // Color.Transparent adds no further key colour for the list.
            s_oIkkaImageList.TransparentColor = Color.Transparent;
        }


        /// <summary>
        /// Builds four 20x20 circles whose indexes are the ECircleImage values, for example Green
        /// is 2.
        /// </summary>
        private static void BuildCirclesList()
        {
            s_oCircleImageList = new ImageList();

            s_oCircleImageList.ImageSize = new Size(20, 20);


            // Index 0 -- Red Circle
            Bitmap bmpCircles = s_oThisInstance.GetBitmap("CysaRo.Images.RedCircle.bmp");
            bmpCircles.MakeTransparent(Color.Magenta);
            s_oCircleImageList.Images.Add(bmpCircles);

            // Index 1 -- Yellow Circle
            bmpCircles = s_oThisInstance.GetBitmap("CysaRo.Images.YellowCircle.bmp");
            bmpCircles.MakeTransparent(Color.Magenta);
            s_oCircleImageList.Images.Add(bmpCircles);

            // Index 2 -- Green Circle
            bmpCircles = s_oThisInstance.GetBitmap("CysaRo.Images.GreenCircle.bmp");
            bmpCircles.MakeTransparent(Color.Magenta);
            s_oCircleImageList.Images.Add(bmpCircles);

            // Index 3 -- White Circle
            bmpCircles = s_oThisInstance.GetBitmap("CysaRo.Images.WhiteCircle.bmp");
            bmpCircles.MakeTransparent(Color.Magenta);
            s_oCircleImageList.Images.Add(bmpCircles);

            s_oCircleImageList.TransparentColor = Color.Transparent;
        }

        private static void BuildPassFailList()
        {
            s_oPassFailImageList = new ImageList();

            s_oPassFailImageList.ImageSize = new Size(20, 20);

            // Index 0 -- invisible -- must add because the imagelist was created with blank image at index 0
            s_oPassFailImageList.Images.Add(new Bitmap(20, 20));

            // Pass is at 1, Warning at 2, NotRun at 3 and Fail at 4. Removing the blank Add above
            // would move each of them down by one.
            Bitmap bmpPassFail = s_oThisInstance.GetBitmap("CysaRo.Images.PFPass.bmp");
            bmpPassFail.MakeTransparent(Color.Magenta);
            s_oPassFailImageList.Images.Add(bmpPassFail);

            bmpPassFail = s_oThisInstance.GetBitmap("CysaRo.Images.PFWarning.bmp");
            bmpPassFail.MakeTransparent(Color.Magenta);
            s_oPassFailImageList.Images.Add(bmpPassFail);

            bmpPassFail = s_oThisInstance.GetBitmap("CysaRo.Images.PFNotRun.bmp");
            bmpPassFail.MakeTransparent(Color.Magenta);
            s_oPassFailImageList.Images.Add(bmpPassFail);

            bmpPassFail = s_oThisInstance.GetBitmap("CysaRo.Images.PFFail.bmp");
            bmpPassFail.MakeTransparent(Color.Magenta);
            s_oPassFailImageList.Images.Add(bmpPassFail);


            s_oPassFailImageList.TransparentColor = Color.Transparent;
        }


        /// <summary>
        /// Builds two 20x20 images, locked at 0 and unlocked at 1.
        /// </summary>
        private static void BuildLockedUnlockedList()
        {
            s_oLockedUnlockedList = new ImageList();

            s_oLockedUnlockedList.ImageSize = new Size(20, 20);

            Bitmap bmpLockUnlock = s_oThisInstance.GetBitmap("CysaRo.Images.locked.bmp");
            bmpLockUnlock.MakeTransparent(Color.Magenta);
            s_oLockedUnlockedList.Images.Add(bmpLockUnlock);

            bmpLockUnlock = s_oThisInstance.GetBitmap("CysaRo.Images.unlocked.bmp");
            bmpLockUnlock.MakeTransparent(Color.Magenta);
            s_oLockedUnlockedList.Images.Add(bmpLockUnlock);

            // This list also sets Magenta as its key colour, as well as keying it in each bitmap.
            s_oLockedUnlockedList.TransparentColor = Color.Magenta;
        }




        /// <summary>
        /// Builds three 20x20 images, and their indexes are the ECheckBoxImage values.
        /// </summary>
        private static void BuildThreeStateCheckboxList()
        {
            s_oThreeStateCheckboxList = new ImageList();

            s_oThreeStateCheckboxList.ImageSize = new Size(20, 20);

            // Index 0 -- Unchecked
            Bitmap bmpCheckbox = s_oThisInstance.GetBitmap("CysaRo.Images.SMCheckboxUnchecked.bmp");
            bmpCheckbox.MakeTransparent(Color.Magenta);
            s_oThreeStateCheckboxList.Images.Add(bmpCheckbox);

            // Index 1 -- Checked
            bmpCheckbox = s_oThisInstance.GetBitmap("CysaRo.Images.SMCheckboxChecked.bmp");
            bmpCheckbox.MakeTransparent(Color.Magenta);
            s_oThreeStateCheckboxList.Images.Add(bmpCheckbox);

            // Index 2 -- Indeterminate
            bmpCheckbox = s_oThisInstance.GetBitmap("CysaRo.Images.SMCheckboxIndet.bmp");
            bmpCheckbox.MakeTransparent(Color.Magenta);
            s_oThreeStateCheckboxList.Images.Add(bmpCheckbox);

            s_oThreeStateCheckboxList.TransparentColor = Color.Transparent;
        }

        private static void BuildWebServiceConnectedList()
        {
            s_oWebServiceConnectedList = new ImageList();

            // The size is 30x20, wider than the other lists, and every image is drawn at that
            // size.
            s_oWebServiceConnectedList.ImageSize = new Size(30, 20);

            // Index 0 -- Connected
            Bitmap bmpConnection =
                s_oThisInstance.GetBitmap("CysaRo.Images.Database.gif");
            bmpConnection.MakeTransparent(Color.Magenta);
            s_oWebServiceConnectedList.Images.Add(bmpConnection);

            // Index 1 -- Unconnected
            bmpConnection =
                s_oThisInstance.GetBitmap("CysaRo.Images.DatabaseIkka.gif");
            bmpConnection.MakeTransparent(Color.Magenta);
            s_oWebServiceConnectedList.Images.Add(bmpConnection);

            s_oWebServiceConnectedList.TransparentColor = Color.Transparent;
        }

        /// <summary>
        /// Builds four 15x15 arrows whose Add order is the ESmallArrowsImage order.
        /// </summary>
        private static void BuildSmallArrowsImageList()
        {
            s_oSmallArrowsImageList = new ImageList();

            s_oSmallArrowsImageList.ImageSize = new Size(15, 15);

            // Right Arrow
            Bitmap bmpArrow = s_oThisInstance.GetBitmap("CysaRo.Images.SmRtArrow.bmp");
            bmpArrow.MakeTransparent(Color.Magenta);
            s_oSmallArrowsImageList.Images.Add(bmpArrow);

            // Down Arrow
            bmpArrow = s_oThisInstance.GetBitmap("CysaRo.Images.SmDnArrow.bmp");
            bmpArrow.MakeTransparent(Color.Magenta);
            s_oSmallArrowsImageList.Images.Add(bmpArrow);

            // Left Arrow
            bmpArrow = s_oThisInstance.GetBitmap("CysaRo.Images.SmLtArrow.bmp");
            bmpArrow.MakeTransparent(Color.Magenta);
            s_oSmallArrowsImageList.Images.Add(bmpArrow);

            // Up Arrow
            bmpArrow = s_oThisInstance.GetBitmap("CysaRo.Images.SmUpArrow.bmp");
            bmpArrow.MakeTransparent(Color.Magenta);
            s_oSmallArrowsImageList.Images.Add(bmpArrow);

            s_oSmallArrowsImageList.TransparentColor = Color.Transparent;
        }


        #endregion




        #region BuildList

        /// <summary>
        /// Every builder loads its images through this method. Resource names are full manifest
        /// names such as "CysaRo.Images.ikka.bmp".
        /// </summary>
        protected virtual Bitmap GetBitmap(string sName)
        {
            return BasicGetBitmap(typeof(GeneralImagesHelper), sName);
        }

        /// <summary>
        /// Reads from the assembly of the given type, so the name must exist there or no stream is
        /// found and no Bitmap can be made. The stream is left open, which GDI+ needs for as long
        /// as the bitmap is used.
        /// </summary>
        protected Bitmap BasicGetBitmap(System.Type tThisType, string sName)
        {
            return new Bitmap(tThisType.Assembly.
                GetManifestResourceStream(sName));
        }

        /// <summary>
        /// Values 0 to 3 match the Add order in BuildIkkaList. None is -1, which as an ImageIndex
        /// shows no image.
        /// </summary>
        public enum EIkkaCheckmarkImage
        {
            None = -1,
            Ikka,
            Check,
            Searching,
            Simulator
        }

        /// <summary>
        /// Red through White are 0 to 3, in BuildCirclesList order.
        /// </summary>
        public enum ECircleImage
        {
            None = -1,
            Red,
            Yellow,
            Green,
            White
        }

        /// <summary>
        /// Unchecked through Indeterminate are 0 to 2, in BuildThreeStateCheckboxList order.
        /// </summary>
        public enum ECheckBoxImage
        {
            None = -1,
            Unchecked,
            Checked,
            Indeterminate
        }

        /// <summary>
        /// Connected is 0 (Database.gif) and UnConnected is 1 (DatabaseIkka.gif).
        /// </summary>
        public enum EWebServiceConnImage
        {
            None = -1,
            Connected,
            UnConnected
        }

        /// <summary>
        /// Locked is 0 and Unlocked is 1, in BuildLockedUnlockedList order.
        /// </summary>
        public enum ELockUnlockImage
        {
            None = -1,
            Locked,
            Unlocked
        }

        /// <summary>
        /// Right, Down, Left and Top are 0 to 3, matching the right, down, left and up arrow
        /// resources.
        /// </summary>
        public enum ESmallArrowsImage
        {
            None = -1,
            Right,
            Down,
            Left,
            Top
        }

        #endregion
        #region MimeTypes

        /// <summary>
        /// Strips one leading dot and ignores case, so ".JPG" and "jpg" both give "image/jpeg". An
        /// unknown extension gives string.Empty, and a null argument throws. This method also knows
        /// "svg" and "tif", which SupportedImageExtensions does not list.
        /// </summary>
        public static string GetMimeType(string sExtension)
        {
            string sADJ = (sExtension.StartsWith(".")) ? sExtension.Substring(1) : sExtension;
            switch (sADJ.ToLower())
            {

                case "gif":
                    return "image/gif";

                case "bmp":
                    return "image/bmp";

                case "jpeg":
                case "jpg":
                    return "image/jpeg";

                case "png":
                    return "image/png";

                case "svg":
                    return "image/svg+xml";

                case "ico":
                    return "image/vnd.microsoft.icon";

                case "tif":
                case "tiff":
                    return "image/tiff";

                default:
                    return string.Empty;

            }
        }

        /// <summary>
        /// Example: "C:\Logos\Brand.PNG" gives ".png" and passes if the file exists, while
        /// "logo.tif" or a path with no extension fails. A missing file fails before its extension
        /// is checked.
        /// </summary>
        public static bool IsValidLogoFile(string sPath)
        {
            if (!File.Exists(sPath))
            {
                return false;
            }

            string sExt = Path.GetExtension(sPath).ToLower();

            foreach (string s in SupportedSSRSLogos)
            {
                if (sExt == s)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Singleton

        /// <summary>
        /// Set once by the static constructor. The static builders call the protected GetBitmap
        /// through it.
        /// </summary>
        private static GeneralImagesHelper s_oThisInstance;

        #endregion
    }
}
