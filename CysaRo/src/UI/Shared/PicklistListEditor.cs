using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CysaRo.LocalizedStrings;
using Obsaro.Metadata;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// The list of the picklists of a metadata set, with a box to name a new one, New and Delete.
	/// Choosing, adding or deleting a picklist is handed on through PicklistListChanged. The host
	/// may put its own Apply and Revert buttons (named btnApply and btnRevert) in the editor: their
	/// clicks are handed on as Apply and Revert, and SetBtnsVisible shows or hides them.
	/// </summary>
	public class PicklistListEditor : Panel
	{
		public delegate void PicklistListChangedEventHandler(object sender, PicklistListChangedEventArgs e);

		public event PicklistListChangedEventHandler PicklistListChanged;

		private Dictionary<string, Picklist> m_cPicklists;
		private string m_sSelectedCode;
		private bool m_bFilling;
		private Label lblTitle;
		private ListView lvPicklists;
		private TextBox txtNewName;
		private Button btnNew;
		private Button btnDelete;
		private Button m_oBtnApply;
		private Button m_oBtnRevert;

		public PicklistListEditor()
		{
			lblTitle = new Label { AutoSize = true, Font = new Font("Tahoma", 9F, FontStyle.Bold) };
			lvPicklists = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, HeaderStyle = ColumnHeaderStyle.Nonclickable };
			lvPicklists.Columns.Add(string.Empty, 200);
			lvPicklists.SelectedIndexChanged += lvPicklists_SelectedIndexChanged;
			txtNewName = new TextBox();
			txtNewName.TextChanged += (s, e) => UpdateButtons();
			btnNew = new Button { Text = SR.BtnAdd };
			btnNew.Click += btnNew_Click;
			btnDelete = new Button { Text = SR.BtnDelete };
			btnDelete.Click += btnDelete_Click;
			Controls.AddRange(new Control[] { lblTitle, lvPicklists, txtNewName, btnNew, btnDelete });
			UpdateButtons();
		}

		public string Title
		{
			get { return lblTitle.Text; }
			set { lblTitle.Text = value; }
		}

		/// <summary>True once a picklist was added or deleted and neither applied nor reverted.</summary>
		public bool HasUncommittedChanges { get; private set; }

		/// <summary>The picklists listed, by code; setting them fills the list anew.</summary>
		public Dictionary<string, Picklist> Picklists
		{
			get { return m_cPicklists; }
			set
			{
				m_cPicklists = value;
				HasUncommittedChanges = false;
				FillList();
			}
		}

		/// <summary>The code of the picklist chosen; setting it chooses it in the list.</summary>
		public string SelectedCode
		{
			get { return m_sSelectedCode; }
			set
			{
				m_sSelectedCode = value;
				foreach (ListViewItem oItem in lvPicklists.Items)
					oItem.Selected = ((Picklist)oItem.Tag).Code == value;
			}
		}

		/// <summary>
		/// Shows a second column with the type of each picklist, under the headers given (name, type).
		/// </summary>
		public void ShowTypesColumn(string[] asHeaders)
		{
			if (lvPicklists.Columns.Count < 2)
				lvPicklists.Columns.Add(string.Empty, 120);
			for (int ix = 0; ix < asHeaders.Length && ix < lvPicklists.Columns.Count; ix++)
				lvPicklists.Columns[ix].Text = asHeaders[ix];
			FillList();
		}

		public void SetBtnsVisible(bool bVisible)
		{
			if (m_oBtnApply != null)
				m_oBtnApply.Visible = bVisible;
			if (m_oBtnRevert != null)
				m_oBtnRevert.Visible = bVisible;
		}

		public void ClearListView()
		{
			lvPicklists.Items.Clear();
			m_sSelectedCode = null;
			UpdateButtons();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			Button oButton = e.Control as Button;
			if (oButton == null)
				return;
			if (oButton.Name == "btnApply")
			{
				m_oBtnApply = oButton;
				oButton.Click += (s, a) => Commit(EOperationType.Apply);
			}
			else if (oButton.Name == "btnRevert")
			{
				m_oBtnRevert = oButton;
				oButton.Click += (s, a) => Commit(EOperationType.Revert);
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			const int ciPad = 6, ciButton = 80, ciHeight = 26;
			int iWidth = Math.Max(60, ClientSize.Width - 2 * ciPad);
			lblTitle.Location = new Point(ciPad, ciPad);
			int y = lblTitle.Bottom + ciPad;
			txtNewName.SetBounds(ciPad, y, Math.Max(40, iWidth - 2 * (ciButton + ciPad)), ciHeight);
			btnNew.SetBounds(txtNewName.Right + ciPad, y, ciButton, ciHeight);
			btnDelete.SetBounds(btnNew.Right + ciPad, y, ciButton, ciHeight);
			y += ciHeight + ciPad;
			int iBottom = ClientSize.Height - ciPad - (m_oBtnApply != null ? ciHeight + 2 * ciPad : 0);
			lvPicklists.SetBounds(ciPad, y, iWidth, Math.Max(40, iBottom - y));
		}

		private void FillList()
		{
			m_bFilling = true;
			lvPicklists.BeginUpdate();
			lvPicklists.Items.Clear();
			if (m_cPicklists != null)
			{
				foreach (Picklist oPicklist in m_cPicklists.Values)
				{
					ListViewItem oItem = new ListViewItem(oPicklist.Name ?? oPicklist.Code) { Tag = oPicklist };
					if (lvPicklists.Columns.Count > 1)
						oItem.SubItems.Add(oPicklist.Type.ToString());
					lvPicklists.Items.Add(oItem);
					oItem.Selected = oPicklist.Code == m_sSelectedCode;
				}
			}
			lvPicklists.EndUpdate();
			m_bFilling = false;
			UpdateButtons();
		}

		private Picklist SelectedPicklist
		{
			get { return lvPicklists.SelectedItems.Count == 0 ? null : (Picklist)lvPicklists.SelectedItems[0].Tag; }
		}

		private void UpdateButtons()
		{
			btnNew.Enabled = txtNewName.Text.Trim().Length > 0;
			btnDelete.Enabled = SelectedPicklist != null && SelectedPicklist.IsCustom;
		}

		private void lvPicklists_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
			Picklist oPicklist = SelectedPicklist;
			if (m_bFilling || oPicklist == null)
				return;
			m_sSelectedCode = oPicklist.Code;
			Raise(EOperationType.Select, oPicklist);
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			string sName = txtNewName.Text.Trim();
			string sCode = sName.Replace(" ", string.Empty).ToUpperInvariant();
			if (m_cPicklists != null && m_cPicklists.ContainsKey(sCode))
				return;
			Picklist oPicklist = new Picklist(sCode) { Name = sName, IsCustom = true };
			m_sSelectedCode = sCode;
			txtNewName.Clear();
			HasUncommittedChanges = true;
			SetBtnsVisible(true);
			Raise(EOperationType.Add, oPicklist);
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			Picklist oPicklist = SelectedPicklist;
			if (oPicklist == null)
				return;
			HasUncommittedChanges = true;
			SetBtnsVisible(true);
			Raise(EOperationType.Drop, oPicklist);
			m_sSelectedCode = null;
		}

		private void Commit(EOperationType eOperation)
		{
			HasUncommittedChanges = false;
			SetBtnsVisible(false);
			Raise(eOperation, m_cPicklists != null && m_sSelectedCode != null && m_cPicklists.ContainsKey(m_sSelectedCode) ? m_cPicklists[m_sSelectedCode] : null);
		}

		private void Raise(EOperationType eOperation, Picklist oPicklist)
		{
			if (PicklistListChanged != null)
				PicklistListChanged(this, new PicklistListChangedEventArgs(eOperation, oPicklist == null ? m_sSelectedCode : oPicklist.Code, oPicklist));
			FillList();
		}
	}
}
