using System;
using System.Drawing;
using System.Windows.Forms;
using CysaRo.LocalizedStrings;
using Obsaro.Metadata;

namespace Obsaro.UI.Shared
{
    /// <summary>
    /// Edits the items of one picklist: the items in a list, a box to name a new one, Add and
    /// Delete, and Apply and Revert, whose click is handed on. An administrator may delete any
    /// item; otherwise, when local edits are allowed, only the items added locally.
    /// </summary>
    public class PicklistItemEditor : Panel
    {
        public delegate void ApplyOrRevertEventHandler(bool bIsApply);

        public event ApplyOrRevertEventHandler ApplyOrRevertBtnClicked;

        private Picklist m_oPicklist;
        private ListBox lstItems;
        private TextBox txtNewItem;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnApply;
        private Button btnRevert;

        public PicklistItemEditor()
        {
            lstItems = new ListBox();
            lstItems.IntegralHeight = false;
            lstItems.DisplayMember = "Name";
            lstItems.SelectedIndexChanged += (s, e) => UpdateButtons();
            txtNewItem = new TextBox();
            txtNewItem.TextChanged += (s, e) => UpdateButtons();
            btnAdd = new Button { Text = SR.BtnAdd };
            btnAdd.Click += btnAdd_Click;
            btnDelete = new Button { Text = SR.BtnDelete };
            btnDelete.Click += btnDelete_Click;
            btnApply = new Button { Text = SR.BtnApply };
            btnApply.Click += (s, e) => OnApplyOrRevert(true);
            btnRevert = new Button { Text = SR.BtnRevert };
            btnRevert.Click += (s, e) => OnApplyOrRevert(false);
            Controls.AddRange(new Control[] { lstItems, txtNewItem, btnAdd, btnDelete, btnApply, btnRevert });
            SetBtnsVisible(false);
            UpdateButtons();
        }

        public bool IsAdminEditor { get; set; }

        public bool AllowLocalEdits { get; set; }

        /// <summary>True once an item was added or deleted and neither applied nor reverted.</summary>
        public bool HasUncommittedChanges { get; private set; }

        /// <summary>The picklist edited (in place); null clears the editor.</summary>
        public Picklist Picklist
        {
            get { return m_oPicklist; }
            set
            {
                m_oPicklist = value;
                HasUncommittedChanges = false;
                FillList();
            }
        }

        /// <summary>The item whose name is this value is selected when the list is filled.</summary>
        public string SourceValue
        {
            get { return m_sSourceValue; }
            set
            {
                m_sSourceValue = value;
                SelectByName(value);
            }
        }
        private string m_sSourceValue;

        public PicklistItem SelectedPicklistItem
        {
            get { return lstItems.SelectedItem as PicklistItem; }
            set
            {
                if (value == null)
                    lstItems.ClearSelected();
                else
                    lstItems.SelectedItem = value;
            }
        }

        public void SetBtnsVisible(bool bVisible)
        {
            btnApply.Visible = btnRevert.Visible = bVisible;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            const int ciPad = 6, ciButton = 80, ciHeight = 26;
            int iRight = ClientSize.Width - ciPad;
            int iListWidth = Math.Max(60, iRight - ciButton - 3 * ciPad);
            lstItems.SetBounds(ciPad, ciPad + ciHeight + ciPad, iListWidth, Math.Max(40, ClientSize.Height - ciHeight - 3 * ciPad));
            txtNewItem.SetBounds(ciPad, ciPad, iListWidth, ciHeight);
            btnAdd.SetBounds(iRight - ciButton, ciPad, ciButton, ciHeight);
            btnDelete.SetBounds(iRight - ciButton, lstItems.Top, ciButton, ciHeight);
            btnApply.SetBounds(iRight - ciButton, lstItems.Bottom - 2 * ciHeight - ciPad, ciButton, ciHeight);
            btnRevert.SetBounds(iRight - ciButton, lstItems.Bottom - ciHeight, ciButton, ciHeight);
        }

        private void FillList()
        {
            lstItems.BeginUpdate();
            lstItems.Items.Clear();
            if (m_oPicklist != null)
            {
                foreach (PicklistItem oItem in m_oPicklist.Items)
                    lstItems.Items.Add(oItem);
            }
            lstItems.EndUpdate();
            SelectByName(m_sSourceValue);
            UpdateButtons();
        }

        private void SelectByName(string sName)
        {
            if (sName == null)
                return;
            foreach (PicklistItem oItem in lstItems.Items)
            {
                if (oItem.Name == sName)
                {
                    lstItems.SelectedItem = oItem;
                    return;
                }
            }
        }

        private bool CanEdit
        {
            get { return m_oPicklist != null && !m_oPicklist.IsLocked && (IsAdminEditor || AllowLocalEdits); }
        }

        private void UpdateButtons()
        {
            PicklistItem oSelected = SelectedPicklistItem;
            string sNew = txtNewItem.Text.Trim();
            btnAdd.Enabled = CanEdit && sNew.Length > 0 && !m_oPicklist.Items.Exists(i => i.Name == sNew);
            btnDelete.Enabled = CanEdit && oSelected != null && !oSelected.Permanent && (IsAdminEditor || oSelected.LocallyAdded);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Items an administrator adds belong to the list itself; others are local additions.
            PicklistItem oItem = new PicklistItem(txtNewItem.Text.Trim(), !IsAdminEditor);
            m_oPicklist.Items.Add(oItem);
            txtNewItem.Text = string.Empty;
            MadeChange();
            lstItems.SelectedItem = oItem;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            m_oPicklist.Items.Remove(SelectedPicklistItem);
            MadeChange();
        }

        private void MadeChange()
        {
            HasUncommittedChanges = true;
            FillList();
            SetBtnsVisible(true);
        }

        private void OnApplyOrRevert(bool bIsApply)
        {
            HasUncommittedChanges = false;
            SetBtnsVisible(false);
            if (ApplyOrRevertBtnClicked != null)
                ApplyOrRevertBtnClicked(bIsApply);
        }
    }
}
