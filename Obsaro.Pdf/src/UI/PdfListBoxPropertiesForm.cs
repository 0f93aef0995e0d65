using System;
using System.Collections.Generic;
using System.Windows.Forms;
using O2S.Components.PDFView4NET.Forms;
using Obsaro.Pdf.LocalizedStrings;

namespace Obsaro.Pdf.UI
{
    /// <summary>
    /// Properties of a list box: besides the common ones, its items (shown name and export
    /// value), which may be added, deleted and moved, and whether they are sorted.
    /// </summary>
    public class PdfListBoxPropertiesForm : PdfWidgetPropertiesForm
    {
        private TextBox m_tbItemName;
        private TextBox m_tbItemValue;
        private ListBox m_lbItems;
        private CheckBox m_chkSort;
        private List<PDFListItem> m_cItems = new List<PDFListItem>();

        public PdfListBoxPropertiesForm()
        {
            Text = SR.Form_title_Listbox;
            m_tbItemName = AddRow(SR.Option_label_name, new TextBox { Width = 220 });
            m_tbItemValue = AddRow(SR.Option_label_value, new TextBox { Width = 220 });
            FlowLayoutPanel oButtons = AddRow(string.Empty, new FlowLayoutPanel { AutoSize = true });
            oButtons.Controls.Add(ItemButton(SR.BtnItemAdd, btnItemAdd_Click));
            oButtons.Controls.Add(ItemButton(SR.BtnItemDelete, btnItemDelete_Click));
            oButtons.Controls.Add(ItemButton(SR.BtnItemUp, delegate { MoveItem(-1); }));
            oButtons.Controls.Add(ItemButton(SR.BtnItemDown, delegate { MoveItem(1); }));
            m_lbItems = AddRow(SR.Items_GroupBox, new ListBox { Width = 220, Height = 90 });
            m_chkSort = AddRow(string.Empty, new CheckBox { Text = SR.Option_label_sort_items, AutoSize = true });
        }

        private static Button ItemButton(string sText, EventHandler oHandler)
        {
            Button oButton = new Button { Text = sText, AutoSize = true };
            oButton.Click += oHandler;
            return oButton;
        }

        protected override void LoadWidget()
        {
            base.LoadWidget();
            PDFListField oField = (PDFListField)Widget.Field;
            foreach (PDFListItem oItem in oField.Items)
                m_cItems.Add(oItem);
            m_chkSort.Checked = oField.Sort;
            ShowItems(-1);
        }

        protected override bool SaveWidget()
        {
            if (!base.SaveWidget())
                return false;
            PDFListField oField = (PDFListField)Widget.Field;
            while (oField.Items.Count > 0)
                oField.Items.RemoveAt(0);
            foreach (PDFListItem oItem in m_cItems)
                oField.Items.Add(oItem);
            SaveProperties.SaveSort(oField, m_chkSort.Checked);
            return true;
        }

        private void ShowItems(int iSelected)
        {
            m_lbItems.Items.Clear();
            foreach (PDFListItem oItem in m_cItems)
                m_lbItems.Items.Add(oItem.Name);
            m_lbItems.SelectedIndex = iSelected;
        }

        private void btnItemAdd_Click(object sender, EventArgs e)
        {
            string sName = m_tbItemName.Text.Trim();
            if (sName.Length == 0)
                return;
            string sValue = m_tbItemValue.Text.Trim();
            m_cItems.Add(new PDFListItem(sName, sValue.Length > 0 ? sValue : sName));
            m_tbItemName.Text = m_tbItemValue.Text = string.Empty;
            ShowItems(m_cItems.Count - 1);
        }

        private void btnItemDelete_Click(object sender, EventArgs e)
        {
            int iIndex = m_lbItems.SelectedIndex;
            if (iIndex < 0)
                return;
            m_cItems.RemoveAt(iIndex);
            ShowItems(Math.Min(iIndex, m_cItems.Count - 1));
        }

        private void MoveItem(int iStep)
        {
            int iIndex = m_lbItems.SelectedIndex;
            int iNewIndex = iIndex + iStep;
            if (iIndex < 0 || iNewIndex < 0 || iNewIndex >= m_cItems.Count)
                return;
            PDFListItem oItem = m_cItems[iIndex];
            m_cItems.RemoveAt(iIndex);
            m_cItems.Insert(iNewIndex, oItem);
            ShowItems(iNewIndex);
        }
    }
}
