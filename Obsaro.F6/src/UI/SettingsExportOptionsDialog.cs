/*
 * Collects the options for exporting settings to a delimited text file: the delimiter, whether
 * text is quoted, whether numbers use the current or the invariant culture, and which settings
 * columns are exported. The constructor first builds the controls and then overwrites the
 * designer's placeholder texts and items with localized strings, culture names, column names and
 * delimiter choices. These steps must come after InitializeComponent because each one writes into
 * controls it creates. OK and Cancel set the dialog result, and callers then read the public
 * properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Obsaro.Infrastructure;

using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Util;
using Obsaro.UI.Shared;

namespace Obsaro.F6.UI
{
	using Shared = CysaRo;

	#region Class SettingsExportOptionsDlg Declaration

	/// <summary>
	/// Summary description for SettingsExportOptionsDialog.
	/// </summary>
	public class SettingsExportOptionsDialog : Form
	{
		#region Private fields

		/// <summary> 
		/// List of columns
		/// </summary> 
		private List<string> m_lsColumns = new List<string>();

		/// <summary> 
		/// Required designer variable.
		/// </summary> 
		private System.ComponentModel.IContainer components;

		private Syncfusion.Windows.Forms.Tools.GradientPanel pnlGradient;
		private HintPanelButton btnCancel;
		private HintPanelButton btnOK;
		private CheckBox chkTextQuoted;
		/// <summary>
		/// The designer items are replaced by InitializeDelimiter.
		/// </summary>
		private ComboBox cmbDelimiter;
		/// <summary>
		/// The designer items are cleared and replaced by two culture names in InitializeCulture.
		/// </summary>
		private ComboBox cmbCulture;
		private Label lblExportValue;
		/// <summary>
		/// FromList offers every settings column, and ToList holds the chosen ones returned by
		/// SettingColumnsSelections.
		/// </summary>
		private DualListEditControl dualListEditControl1;
		private Label lblDelimiter;

		#endregion

		#region Public methods

		/// <summary>
		/// Gets or sets delimiter
		/// </summary>
		public EDelimiter Delimiter
		{
			// Casts SelectedValue directly, so the combo must hold EDelimiter values as filled by
			// InitializeDelimiter.
			get => (EDelimiter)cmbDelimiter.SelectedValue;
			set => cmbDelimiter.SelectedValue = value;
		}

		/// <summary>
		/// Gets is text quoted flag
		/// </summary>
		public bool IsTextQuoted
		{
			// The constructor defaults this to true.
			get => chkTextQuoted.Checked;
			set => chkTextQuoted.Checked = value;
		}

		/// <summary>
		/// Gets if file is delimited
		/// </summary>
		public bool IsDelimitedFile => true;

		/// <summary>
		/// List of settings columns
		/// </summary>
		public List<string> SettingColumnsSelections => dualListEditControl1.ToList;

		/// <summary>
		/// Is invariant culture
		/// </summary>
		public bool IsInvariantCulture => cmbCulture.Text == CultureInfo.InvariantCulture.EnglishName;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public SettingsExportOptionsDialog()
		{
			// Required designer support.
			InitializeComponent();

			// Initialize literals
			IntializeLiterals();

			// Initialize culture
			InitializeCulture();

			// Initialize settings columns
			InitializeSettingColumns();

			// Initialize delimiter control
			InitializeDelimiter();

			// Initialize text quoted control
			IsTextQuoted = true;
		}


		/// <summary>
		/// On load event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			// Refresh runs after the Load handlers, so any changes they make to the controls are
			// painted at once.
			base.OnLoad(e); // This will fire and call the delegate

			// Force a repaint of the client area
			Refresh();
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Initialize literals
		/// </summary>
		private void IntializeLiterals()
		{
			// Replaces the "$"-prefixed designer texts. The OK and Cancel captions come from the
			// shared string table.
			Text = SR.CsvOptionsDlg_ExportFormTitle;
			lblDelimiter.Text = SR.CsvOptionsDlg_Delimited;
			chkTextQuoted.Text = SR.CsvOptionsDlg_TextQuoted;
			lblExportValue.Text = SR.CsvOptionsDlg_ExportTo;
			btnOK.Text = Shared.LocalizedStrings.SR.BtnOK;
			btnCancel.Text = Shared.LocalizedStrings.SR.BtnCancel;
			dualListEditControl1.FromListTitle = SR.CsvOptionsDlg_FromListTitle;
			dualListEditControl1.ToListTitle = SR.CsvOptionsDlg_ToListTitle;
		}

		/// <summary>
		/// Initialize culture controls
		/// </summary>
		private void InitializeCulture()
		{
			// Clears the designer's delimiter-like placeholders. Index 0 is the current culture,
			// so that is the default. IsInvariantCulture compares the shown text, for example
			// "English (United States)" against "Invariant Language (Invariant Country)". When the
			// current culture is itself invariant, both entries match and it returns true.
			cmbCulture.Items.Clear();
			cmbCulture.Items.Add(CultureInfo.CurrentCulture.EnglishName);
			cmbCulture.Items.Add(CultureInfo.InvariantCulture.EnglishName);
			cmbCulture.SelectedIndex = 0;
		}

		/// <summary>
		/// Initialize settings column control
		/// </summary>
		private void InitializeSettingColumns()
		{
			// Only FromList is filled here. ToList keeps the list loaded from the designer
			// resources.
			var values = SettingsHelper.SettingsColumnsAsLocalizedStringList();
			dualListEditControl1.FromList = values;
		}

		/// <summary>
		/// Initialize delimiter control
		/// </summary>
		private void InitializeDelimiter()
		{
			// Get if the local decimal separator is ','
			var isLocalizedDecimalPointComma = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",";

			// Get is the local decimal separator is ','
			if (isLocalizedDecimalPointComma)
			{
				// Do not allow the ',' to be use as it is used as the decimal separator also
				Shared.CysaRo.Localizer.FillFromEnum(cmbDelimiter, typeof(EDelimiter), EDelimiter.Comma);
			}
			else
			{
				// All delimiters are allowed
				Shared.CysaRo.Localizer.FillFromEnum(cmbDelimiter, typeof(EDelimiter));
			}

			// Set index
			Delimiter = isLocalizedDecimalPointComma
				? EDelimiter.Semicolon
				: EDelimiter.Comma;
		}
		#endregion

		#region Clean up code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the components container created in InitializeComponent before the base
			// form cleans up.
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(SettingsExportOptionsDialog));
			pnlGradient = new Syncfusion.Windows.Forms.Tools.GradientPanel();
			dualListEditControl1 = new DualListEditControl();
			cmbCulture = new ComboBox();
			lblExportValue = new Label();
			chkTextQuoted = new CheckBox();
			cmbDelimiter = new ComboBox();
			btnCancel = new HintPanelButton(components);
			btnOK = new HintPanelButton(components);
			lblDelimiter = new Label();
			((ISupportInitialize)(pnlGradient)).BeginInit();
			pnlGradient.SuspendLayout();
			SuspendLayout();
			// 
			// pnlGradient
			// 
			pnlGradient.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.AliceBlue);
			pnlGradient.Controls.Add(lblDelimiter);
			pnlGradient.Controls.Add(dualListEditControl1);
			pnlGradient.Controls.Add(cmbCulture);
			pnlGradient.Controls.Add(lblExportValue);
			pnlGradient.Controls.Add(chkTextQuoted);
			pnlGradient.Controls.Add(cmbDelimiter);
			pnlGradient.Controls.Add(btnCancel);
			pnlGradient.Controls.Add(btnOK);
			pnlGradient.Dock = DockStyle.Fill;
			pnlGradient.Location = new Point(0, 0);
			pnlGradient.Name = "pnlGradient";
			pnlGradient.Size = new Size(871, 677);
			pnlGradient.TabIndex = 0;
			// 
			// dualListEditControl1
			// 
			dualListEditControl1.DialogTitle = "Edit Lists";
			dualListEditControl1.FromListTitle = "From";
			dualListEditControl1.Location = new Point(37, 161);
			dualListEditControl1.Margin = new Padding(4);
			dualListEditControl1.Name = "dualListEditControl1";
			dualListEditControl1.Size = new Size(772, 454);
			dualListEditControl1.TabIndex = 35;
			dualListEditControl1.ToList = ((System.Collections.Generic.List<string>)(resources.GetObject("dualListEditControl1.ToList")));
			dualListEditControl1.ToListTitle = "To";
			// 
			// cmbCulture
			// 
			cmbCulture.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbCulture.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			cmbCulture.ForeColor = SystemColors.ControlText;
			cmbCulture.FormattingEnabled = true;
			cmbCulture.Items.AddRange(new object[] {
			"{space}",
			"{tab}",
			",",
			":"});
			cmbCulture.Location = new Point(213, 40);
			cmbCulture.Name = "cmbCulture";
			cmbCulture.Size = new Size(306, 22);
			cmbCulture.TabIndex = 34;
			// 
			// lblExportValue
			// 
			lblExportValue.BackColor = Color.Transparent;
			lblExportValue.Location = new Point(37, 40);
			lblExportValue.Name = "lblExportValue";
			lblExportValue.Size = new Size(155, 17);
			lblExportValue.TabIndex = 33;
			lblExportValue.Text = "$Export values in:";
			// 
			// chkTextQuoted
			// 
			chkTextQuoted.AutoSize = true;
			chkTextQuoted.BackColor = Color.Transparent;
			chkTextQuoted.Location = new Point(67, 122);
			chkTextQuoted.Name = "chkTextQuoted";
			chkTextQuoted.Size = new Size(224, 18);
			chkTextQuoted.TabIndex = 32;
			chkTextQuoted.Text = "Text fields are set off by quotes {\"}";
			chkTextQuoted.UseVisualStyleBackColor = false;
			// 
			// cmbDelimiter
			// 
			cmbDelimiter.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbDelimiter.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			cmbDelimiter.ForeColor = SystemColors.ControlText;
			cmbDelimiter.FormattingEnabled = true;
			cmbDelimiter.Items.AddRange(new object[] {
			"{space}",
			"{tab}",
			",",
			":"});
			cmbDelimiter.Location = new Point(213, 87);
			cmbDelimiter.Name = "cmbDelimiter";
			cmbDelimiter.Size = new Size(117, 22);
			cmbDelimiter.TabIndex = 24;
			// 
			// btnCancel
			// 
			btnCancel.BackColor = Color.FromArgb(212, 228, 250);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnCancel.ForeColor = Color.DarkBlue;
			btnCancel.Location = new Point(697, 622);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(112, 30);
			btnCancel.TabIndex = 17;
			btnCancel.Text = "$Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			btnOK.BackColor = Color.FromArgb(212, 228, 250);
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnOK.ForeColor = Color.DarkBlue;
			btnOK.Location = new Point(587, 622);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(95, 30);
			btnOK.TabIndex = 16;
			btnOK.Text = "$OK";
			btnOK.UseVisualStyleBackColor = true;
			// 
			// lblDelimiter
			// 
			lblDelimiter.BackColor = Color.Transparent;
			lblDelimiter.Location = new Point(37, 87);
			lblDelimiter.Name = "lblDelimiter";
			lblDelimiter.Size = new Size(155, 17);
			lblDelimiter.TabIndex = 36;
			lblDelimiter.Text = "$Delimiter:";
			// 
			// SettingsExportOptionsDialog
			// 
			AcceptButton = btnOK;
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.AliceBlue;
			CancelButton = btnCancel;
			ClientSize = new Size(871, 677);
			Controls.Add(pnlGradient);
			Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SettingsExportOptionsDialog";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = "$Settings File - Import Options";
			((ISupportInitialize)(pnlGradient)).EndInit();
			pnlGradient.ResumeLayout(false);
			pnlGradient.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
		#endregion
	}
	#endregion
}
