/*
 * Exposes the four sides of a Syncfusion GridBordersInfo as properties for a property editor. Each
 * getter and setter reads or writes the wrapped object directly, so edits land on it at once. The
 * attributes group the sides under one category and tell the editor to refresh the parent when a
 * side changes.
 */
using Syncfusion.Windows.Forms.Grid;
using System.ComponentModel;
using Obsaro.UI.Shared;
using Obsaro.UI.Grid;
using Obsaro.PSLib.LocalizedStrings;


namespace Obsaro.PSLib.UI
{
    public class GridBordersInfoWrapper
    {
        #region Private Members

        /// <summary>
        /// The wrapped borders object; every property delegates to it.
        /// </summary>
        private GridBordersInfo InnerInfo { get; set; }

        #endregion

        #region Ctor

        /// <summary>
        /// A null argument throws NullReferenceException when its Bottom is read.
        /// </summary>
        public GridBordersInfoWrapper(GridBordersInfo oInnerInfo)
        {
            this.InnerInfo = oInnerInfo;
            // The current bottom border is read and passed back through the Bottom setter onto the
            // same wrapped object.
            this.Bottom = oInnerInfo.Bottom;
        }

        #endregion

        #region Properties

        [Category("StyleCategoryAppearance")]
        [Browsable(true)]
        [Description("The bottom border")]
        [NotifyParentProperty(true)]
        public GridBorder Bottom
        {
            // The border is read from the wrapped object on each call; nothing is cached.
            get
            {
                return InnerInfo.Bottom;
            }
            // Writing here changes the wrapped GridBordersInfo itself.
            set
            {
                InnerInfo.Bottom = value;
            }
        }

        [Category("StyleCategoryAppearance")]
        [Browsable(true)]
        [Description("The left border")]
        [NotifyParentProperty(true)]
        public GridBorder Left
        {
            get
            {
                return InnerInfo.Left;
            }
            set
            {
                InnerInfo.Left = value;
            }
        }

        [Category("StyleCategoryAppearance")]
        [Browsable(true)]
        [Description("The right border")]
        [NotifyParentProperty(true)]
        public GridBorder Right
        {
            get
            {
                return InnerInfo.Right;
            }
            set
            {
                InnerInfo.Right = value;
            }
        }

        [Category("StyleCategoryAppearance")]
        [Browsable(true)]
        [Description("The top border")]
        [NotifyParentProperty(true)]
        public GridBorder Top
        {
            get
            {
                return InnerInfo.Top;
            }
            set
            {
                InnerInfo.Top = value;
            }
        }

        #endregion
    }
}
