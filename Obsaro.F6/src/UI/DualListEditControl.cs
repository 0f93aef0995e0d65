using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// This class displays the list box controls with left & right arrows. 
    /// Right arrow transfers items from the 'from list' to the 'to list'.
    /// Left arrow transfers items from the 'to list' to the 'from list'.
    /// </summary>
    public class DualListEditControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The field is public, so outside code can also suppress all button, double-click and
        /// selection handling by setting it.
        /// </summary>
        public bool m_bIgnoreEvent;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnLeft;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.ListBox listTo;
        private System.Windows.Forms.ListBox listFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;

        //PROPERTIES
        public string FromListTitle
        {
            get
            {
                return lblFrom.Text;
            }
            set
            {
                lblFrom.Text = value;
            }
        }

        public string ToListTitle
        {
            get
            {
                return lblTo.Text;
            }
            set
            {
                lblTo.Text = value;
            }
        }

        public string DialogTitle
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        public List<string> FromList
        {
            set
            {
                // This replaces the whole list. A null value throws.
                SetFromList(value);
                RefreshSelection();
            }
        }

        public List<string> ToList
        {
            get
            {
                // This returns a fresh copy, so changing it does not change the control.
                return GetToList();
            }
            set
            {
                SetToList(value);
                RefreshSelection();
            }
        }

        //EVENTS
        public event EventHandler ToListChanged; //fires when a selection changes while the 'to' list has items

        public DualListEditControl()
        {
            InitializeComponent();

            InitializeLiterals();

            //subscribe to events
            btnRight.Click += new System.EventHandler(this.btnRight_Click);
            btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            btnUp.Click += new System.EventHandler(this.btnUp_Click);
            btnDown.Click += new System.EventHandler(this.btnDown_Click);

            //double-click == right or left arrow click
            listFrom.DoubleClick += new System.EventHandler(this.btnRight_Click);
            listTo.DoubleClick += new System.EventHandler(this.btnLeft_Click);

            //if the user changes a selection, we need to enable/disable
            //the arrows appropriately
            listTo.SelectedIndexChanged += new System.EventHandler(this.listFromTo_SelectedIndexChanged);
            listFrom.SelectedIndexChanged += new System.EventHandler(this.listFromTo_SelectedIndexChanged);
        }

        // Populate the list with pre selected items
        public void SetPreSelectedList(List<string> oSelectedList)
        {
            // A null list throws. Each value is added to the 'to' list even if it is absent from
            // the 'from' list. Buttons are not re-enabled and no event is raised.
            int iSize = oSelectedList.Count;
            if (iSize <= 0)
                return;

            for (int i = 0; i < iSize; i++)
            {
                string sValue = oSelectedList[i];
                //add it to the 'to' list
                listTo.Items.Add(sValue);

                //remove item from the 'from' list
                RemoveItemFromFromList(sValue);
            }
        }

        // Reselect the selected items in the lists
        private void RefreshSelection()
        {
            // While this is set, every click and selection handler returns early, so reselecting
            // below neither moves items nor raises ToListChanged. It must be cleared again at the
            // end.
            m_bIgnoreEvent = true;

            EnableArrowButtons();

            // Only reapply the 'from' selection when it exists. An enabled right arrow implies at
            // least one selected item.
            if (btnRight.Enabled)
            {
                //set selection of left listbox
                int iIndex = listFrom.SelectedIndex;
                if (iIndex >= 0)
                    listFrom.SetSelected(iIndex, true);
            }

            //set up display
            this.Refresh();
            m_bIgnoreEvent = false;
        }

        // Removes the specified item from the "from" list
        private void RemoveItemFromFromList(string sValue)
        {
            //if we added something from the 'from' list, we need
            //to delete it from the 'from' list
            int iIndex = -1;
            int iCount = listFrom.Items.Count;

            if (iCount <= 0)
                return;
            
            for (int i = 0; i < iCount; i++)
            {
                // Matches by string value and removes only the first match, so duplicates in the
                // 'from' list leave the others behind.
                if ((string)listFrom.Items[i] == sValue)
                {
                    iIndex = i;
                    break;
                }
            }

            if (iIndex >= 0)
                listFrom.Items.RemoveAt(iIndex);
        }

        // Move items from "from" list to the right ("to" list)
        private void btnRight_Click(object sender, System.EventArgs e)
        {
            if (m_bIgnoreEvent)
                return;			//ignore this event

            int selectedCountFrom = listFrom.SelectedIndices.Count;

            if (selectedCountFrom == 0)
                return;

            // This holds the first selected index, so the item that slides into that slot gets
            // selected afterwards.
            int lastIndex = selectedCountFrom >= 0 ? listFrom.SelectedIndices[0] : 0;

            // Copy every selected item before removing any, so the indices still match. They are
            // appended in ascending order, so they keep their relative order at the end of the
            // 'to' list.
            for (int i = 0; i < selectedCountFrom; i++)
            {
                //add selected item(s) to the right list
                int iSelectedIndex = listFrom.SelectedIndices[i];
                string sValue = (string)listFrom.Items[iSelectedIndex];
                listTo.Items.Add(sValue);
            }


            // Remove from the highest selected index down. Each removal shifts only the items
            // after it, so the lower indices still to be removed stay valid. With 2 and 5
            // selected, removing 5 first leaves 2 pointing at the right item.
            for (int i = selectedCountFrom - 1; i >= 0; i--)
            {
                //delete selected item(s) from the left list
                listFrom.Items.RemoveAt(listFrom.SelectedIndices[i]);
            }

            //special case
            //if one item on the right was selected, and one item on the left
            //and you pushes the right arrow, the last item selected needs to be highlighted
            if (lastIndex >= listFrom.Items.Count)
            {
                // Example: with 5 items and indices 3 and 4 selected, 3 items remain, so index 3
                // falls back to 2. If the list empties, it drops to -1 and setting it clears the
                // selection.
                lastIndex--;
            }

            if (lastIndex < listFrom.Items.Count)
            {
                // This is a selection change, so it can raise ToListChanged through the
                // SelectedIndexChanged handler.
                listFrom.SelectedIndex = lastIndex;
            }

            //disable arrow buttons when there are no selections in the newly populated lists
            EnableArrowButtons();
        }

        // Move items from "to" list to the left ("from" list)
        private void btnLeft_Click(object sender, System.EventArgs e)
        {
            if (m_bIgnoreEvent)
                return; //ignore this event

            int selectedCountTo = listTo.SelectedIndices.Count;

            if (selectedCountTo == 0)
                return;

            int lastIndex = selectedCountTo >= 0 ? listTo.SelectedIndices[0] : 0;

            for (int i = 0; i < selectedCountTo; i++)
            {
                //add selected item(s) to the left list
                int iSelectedIndex = listTo.SelectedIndices[i];
                string sValue = (string)listTo.Items[iSelectedIndex];
                listFrom.Items.Add(sValue);
            }

            // Removal runs from the highest index down, for the same reason as in btnRight_Click.
            for (int i = selectedCountTo - 1; i >= 0; i--)
            {
                //delete selected item(s) from the right list
                listTo.Items.RemoveAt(listTo.SelectedIndices[i]); //delete selected)
            }

            //special case
            //if one item on the left was selected, and one item on the right
            //and you pushes the left arrow, the last item selected needs to be highlighted
            if (lastIndex >= listTo.Items.Count)
            {
                lastIndex--;
            }

            // When nothing remains, lastIndex is -1 here and the selection is cleared.
            if (lastIndex < listTo.Items.Count)
            {
                listTo.SelectedIndex = lastIndex;
            }

            //disable arrow buttons when there are no selections in the newly populated lists
            EnableArrowButtons();
        }

        // Move items up in the "to" list
        private void btnUp_Click(object sender, System.EventArgs e)
        {
            if (m_bIgnoreEvent)
                return; //ignore this event

            int iSelectedIndex = listTo.SelectedIndex;

            // Index 0 cannot move up, and -1 means nothing is selected. Only the item at
            // SelectedIndex, the lowest selected one, is moved.
            if (iSelectedIndex >= 1)
            {
                string sValue = (string)listTo.Items[iSelectedIndex];
                listTo.Items.RemoveAt(iSelectedIndex);

                //insert item one position up from its original position
                listTo.Items.Insert(--iSelectedIndex, sValue);
                listTo.SelectedIndex = iSelectedIndex;
            }
        }

        // Move items down in the "to" list
        private void btnDown_Click(object sender, System.EventArgs e)
        {
            if (m_bIgnoreEvent)
                return; //ignore this event

            int iSelectedIndex = listTo.SelectedIndex;

            // The last item cannot move down, and -1 means nothing is selected.
            if (iSelectedIndex >= 0 && iSelectedIndex < listTo.Items.Count - 1)
            {
                string sValue = (string)listTo.Items[iSelectedIndex];
                listTo.Items.RemoveAt(iSelectedIndex);

                //insert item one position down from its original position
                listTo.Items.Insert(++iSelectedIndex, sValue);
                listTo.SelectedIndex = iSelectedIndex;
            }
        }

        private void listFromTo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_bIgnoreEvent)
                return; //ignore this event

            EnableArrowButtons();

            FireToListChangedEvent();
        }

        private void SetFromList(List<string> oFromList)
        {
            //add items to the 'from list'
            listFrom.Items.Clear();
            if (oFromList.Count > 0)
            {
                foreach (string sValue in oFromList)
                {
                    listFrom.Items.Add(sValue);
                }
            }
        }

        private void SetToList(List<string> oToList)
        {
            listTo.Items.Clear();
            if (oToList.Count > 0)
            {
                foreach (string sValue in oToList)
                {
                    listTo.Items.Add(sValue);
                }
            }
        }

        private void FireToListChangedEvent()
        {
            // There is no notification while the 'to' list is empty. Handlers receive null event
            // args.
            if (ToListChanged != null && listTo.Items.Count > 0)
                ToListChanged(this, null);
        }

        /// <summary>
        /// Disable arrow buttons when there are no selections in the newly populated lists
        /// </summary>
        private void EnableArrowButtons()
        {
            btnRight.Enabled = (listFrom.Items.Count > 0 && listFrom.SelectedIndices != null && listFrom.SelectedIndices.Count > 0);
            btnLeft.Enabled = (listTo.Items.Count > 0 && listTo.SelectedIndices != null && listTo.SelectedIndices.Count > 0);
            // Up and down follow the same rule as the left arrow: something in the 'to' list must
            // be selected.
            btnUp.Enabled = btnDown.Enabled = btnLeft.Enabled;
        }

        private List<String> GetToList()
        {
            List<string> toList = new List<string>();
            foreach (string item in listTo.Items)
            {
                toList.Add(item);
            }

            return toList;
        }

        private void InitializeLiterals()
        {
            this.Text = SR.DualList_EditLists;
            lblFrom.Text = CysaRo.LocalizedStrings.SR.ReportDetails_From;
            lblTo.Text = CysaRo.LocalizedStrings.SR.ReportDetails_To;
            btnLeft.Text = Convert.ToString((char)9668);	// Left arrow
            btnRight.Text = Convert.ToString((char)9658);	// Right arrow
            btnUp.Text = Convert.ToString((char)9650);		// Up arrow
            btnDown.Text = Convert.ToString((char)9660);	// Down arrow
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnLeft = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.listTo = new System.Windows.Forms.ListBox();
            this.listFrom = new System.Windows.Forms.ListBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.pnlCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.pnlCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCenter.Controls.Add(this.btnDown);
            this.pnlCenter.Controls.Add(this.btnUp);
            this.pnlCenter.Controls.Add(this.btnLeft);
            this.pnlCenter.Controls.Add(this.btnRight);
            this.pnlCenter.Controls.Add(this.listTo);
            this.pnlCenter.Controls.Add(this.listFrom);
            this.pnlCenter.Controls.Add(this.lblTo);
            this.pnlCenter.Controls.Add(this.lblFrom);
            this.pnlCenter.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCenter.ForeColor = System.Drawing.Color.Navy;
            this.pnlCenter.Location = new System.Drawing.Point(3, 3);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(574, 323);
            this.pnlCenter.TabIndex = 11;
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(509, 155);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(31, 23);
            this.btnDown.TabIndex = 18;
            this.btnDown.Text = "v";
            this.btnDown.UseVisualStyleBackColor = true;
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(509, 116);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(31, 23);
            this.btnUp.TabIndex = 17;
            this.btnUp.Text = "^";
            this.btnUp.UseVisualStyleBackColor = true;
            // 
            // btnLeft
            // 
            this.btnLeft.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeft.Location = new System.Drawing.Point(241, 155);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(31, 23);
            this.btnLeft.TabIndex = 16;
            this.btnLeft.Text = "<";
            this.btnLeft.UseVisualStyleBackColor = true;
            // 
            // btnRight
            // 
            this.btnRight.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRight.Location = new System.Drawing.Point(241, 116);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(31, 23);
            this.btnRight.TabIndex = 15;
            this.btnRight.Text = ">";
            this.btnRight.UseVisualStyleBackColor = true;
            // 
            // listTo
            // 
            this.listTo.FormattingEnabled = true;
            this.listTo.ItemHeight = 16;
            this.listTo.Location = new System.Drawing.Point(296, 58);
            this.listTo.Name = "listTo";
            this.listTo.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listTo.Size = new System.Drawing.Size(186, 228);
            this.listTo.TabIndex = 14;
            // 
            // listFrom
            // 
            this.listFrom.FormattingEnabled = true;
            this.listFrom.ItemHeight = 16;
            this.listFrom.Location = new System.Drawing.Point(31, 58);
            this.listFrom.Name = "listFrom";
            this.listFrom.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listFrom.Size = new System.Drawing.Size(186, 228);
            this.listFrom.TabIndex = 13;
            // 
            // lblTo
            // 
            this.lblTo.ForeColor = System.Drawing.Color.Navy;
            this.lblTo.Location = new System.Drawing.Point(296, 18);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(186, 18);
            this.lblTo.TabIndex = 12;
            this.lblTo.Text = "$To";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFrom
            // 
            this.lblFrom.ForeColor = System.Drawing.Color.Navy;
            this.lblFrom.Location = new System.Drawing.Point(31, 18);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(186, 18);
            this.lblFrom.TabIndex = 11;
            this.lblFrom.Text = "$From";
            this.lblFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DualListEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCenter);
            this.Name = "DualListEditControl";
            this.Size = new System.Drawing.Size(579, 328);
            this.pnlCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
