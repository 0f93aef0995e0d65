using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.IO;
using Obsaro.Metadata;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Device;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Sets one catalog column (a nameplate value) of all the selected ProtectionWeb devices at
	/// once: the column, and the new value (from the column's pick list where it has one).
	/// </summary>
	public class PWebBulkEditCatalogDialog : Form
	{
		private readonly ProtectionWebServicesHelper m_oHelper;
		private readonly IFileDescriptor[] m_aoDescriptors;
		private ComboBox cmbColumn;
		private ComboBox cmbValue;
		private Button btnOK;
		private Button btnCancel;

		public PWebBulkEditCatalogDialog(ProtectionWebServicesHelper oHelper, IFileDescriptor[] aoDescriptors)
		{
			m_oHelper = oHelper;
			m_aoDescriptors = aoDescriptors;

			Text = SR.EPWebDeviceAction_EditColumns;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(400, 130);

			Label lblCount = new Label { Text = SR.ProtectionWeb_nDevices(aoDescriptors.Length), Location = new Point(10, 10), AutoSize = true };
			cmbColumn = new ComboBox { Location = new Point(10, 36), Width = 380, DropDownStyle = ComboBoxStyle.DropDownList };
			cmbValue = new ComboBox { Location = new Point(10, 66), Width = 380 };
			btnOK = new Button { Text = "OK", Location = new Point(230, 98), Width = 75, Enabled = false };
			btnCancel = new Button { Text = "Cancel", Location = new Point(315, 98), Width = 75, DialogResult = DialogResult.Cancel };
			Controls.AddRange(new Control[] { lblCount, cmbColumn, cmbValue, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			// Only the columns a user may edit, which are the nameplate values.
			foreach (FileListColumnInfo oInfo in ProtectionWebDeviceDescriptor.ColumnsInfo)
			{
				if (oInfo.CanEditColumn)
					cmbColumn.Items.Add(oInfo);
			}
			cmbColumn.SelectedIndexChanged += new EventHandler(cmbColumn_SelectedIndexChanged);
			btnOK.Click += new EventHandler(btnOK_Click);
		}

		private void cmbColumn_SelectedIndexChanged(object sender, EventArgs e)
		{
			FileListColumnInfo oInfo = (FileListColumnInfo) cmbColumn.SelectedItem;
			cmbValue.Items.Clear();
			cmbValue.Text = string.Empty;
			Picklist oPicklist = null;
			if (oInfo.PicklistCode != null && m_oHelper.F6Metadata != null)
				m_oHelper.F6Metadata.PickLists.TryGetValue(oInfo.PicklistCode, out oPicklist);
			if (oPicklist != null)
			{
				foreach (PicklistItem oItem in oPicklist.Items)
					cmbValue.Items.Add(oItem.Name);
			}
			// A pick list whose entries can't be edited takes only its own values.
			cmbValue.DropDownStyle = oPicklist != null && oPicklist.EditOption == DropDownEdit.No ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			btnOK.Enabled = true;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			FileListColumnInfo oInfo = (FileListColumnInfo) cmbColumn.SelectedItem;
			List<PWebFileInfo> cFiles = new List<PWebFileInfo>();
			foreach (IFileDescriptor oDesc in m_aoDescriptors)
			{
				ProtectionWebDeviceDescriptor oDevice = oDesc as ProtectionWebDeviceDescriptor;
				if (oDevice != null)
					cFiles.Add(new PWebFileInfo { DeviceId = oDevice.DeviceID, DatabaseId = oDevice.DatabaseID });
			}

			Cursor = Cursors.WaitCursor;
			ChangeDeviceColumnResponse oResponse;
			try
			{
				oResponse = m_oHelper.PWebBulkEdit(cFiles.ToArray(), oInfo.PicklistCode, oInfo.Text, cmbValue.Text);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			if (oResponse == null || !oResponse.Success)
			{
				MessageBox.Show(this, oResponse == null ? string.Empty : oResponse.ExceptionMessage, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
