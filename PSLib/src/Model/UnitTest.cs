/*
 * Shows a small window for checking that a generic response test survives an XML round trip. The
 * macro combo is filled from EProtestGRT without _BEGIN_. Choosing a macro sets it on the test
 * held in m_oTest and lists that test's action parameters. Save writes m_oTest as XML into the
 * read-only text box and then replaces it with a fresh test. Load rebuilds m_oTest from that text,
 * so the restored parameters and macro name show again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.F6Shared;
using Obsaro.Util;

namespace Obsaro.PSLib.Model
{
    /// <summary>
    /// Test form that shows the action parameters of a generic response test
    /// macro and saves or loads the test as XML.
    /// </summary>
    public class UnitTest : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The test being edited; every handler reads it, and Save and Load replace the instance.
        /// </summary>
        private GenericResponseTest m_oTest = null;
        private System.Windows.Forms.ComboBox cbMacro;
        private System.Windows.Forms.ListBox lstActionParams;
        private System.Windows.Forms.TextBox txtXML;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Label lblMacroName;

        public UnitTest()
        {
            InitializeComponent();
            // Created before the combo is filled, so m_oTest is ready if filling raises
            // SelectedIndexChanged.
            ClearTest();
            Localizer.FillFromEnum(cbMacro, typeof(EProtestGRT), new object[] { EProtestGRT._BEGIN_ });
        }

        private void ClearTest()
        {
            m_oTest = new GenericResponseTest();
        }

        public static void Main(string[] args)
        {
            (new UnitTest()).ShowDialog();
        }

        private void FillParameters()
        {
            lstActionParams.Items.Clear();
            // With no ResponseTest the list stays empty, but the macro label below is still
            // refreshed.
            if (m_oTest.ResponseTest != null)
            {
                foreach (var ap in m_oTest.ResponseTest.ActionParameters)
                {
                    lstActionParams.Items.Add(string.Format("{0} ({1})", ap.Name, ap.Units));
                }
            }
            lblMacroName.Text = m_oTest.ProtestMacro.ToString();
        }

        private void cbMacro_SelectedIndexChanged(object sender, EventArgs e)
        {
            EProtestGRT macro = (EProtestGRT)cbMacro.SelectedValue;
            m_oTest.ProtestMacro = macro;
            FillParameters();
            // Clears XML from an earlier save, so the box never shows text that belongs to another
            // macro.
            txtXML.Text = string.Empty;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            txtXML.Text = XmlSerializerHelper.SerializeToString(m_oTest);
            // Resets after serializing, so a following Load visibly restores the saved state
            // rather than the one already shown.
            ClearTest();
            FillParameters();
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // The text box is read-only, so only text from a Save can be loaded; an empty box is
            // ignored.
            if (string.IsNullOrEmpty(txtXML.Text))
                return;
            m_oTest = XmlSerializerHelper.DeserializeFromString<GenericResponseTest>(txtXML.Text);
            FillParameters();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbMacro = new System.Windows.Forms.ComboBox();
            this.lstActionParams = new System.Windows.Forms.ListBox();
            this.txtXML = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.lblMacroName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbMacro
            // 
            this.cbMacro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbMacro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMacro.FormattingEnabled = true;
            this.cbMacro.Location = new System.Drawing.Point(13, 13);
            this.cbMacro.Name = "cbMacro";
            this.cbMacro.Size = new System.Drawing.Size(626, 24);
            this.cbMacro.TabIndex = 0;
            this.cbMacro.SelectedIndexChanged += new System.EventHandler(this.cbMacro_SelectedIndexChanged);
            // 
            // lstActionParams
            // 
            this.lstActionParams.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstActionParams.FormattingEnabled = true;
            this.lstActionParams.ItemHeight = 16;
            this.lstActionParams.Location = new System.Drawing.Point(13, 44);
            this.lstActionParams.Name = "lstActionParams";
            this.lstActionParams.Size = new System.Drawing.Size(347, 228);
            this.lstActionParams.TabIndex = 1;
            // 
            // txtXML
            // 
            this.txtXML.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtXML.Location = new System.Drawing.Point(12, 282);
            this.txtXML.Multiline = true;
            this.txtXML.Name = "txtXML";
            this.txtXML.ReadOnly = true;
            this.txtXML.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtXML.Size = new System.Drawing.Size(627, 217);
            this.txtXML.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(531, 44);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(108, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save XML";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(531, 73);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(108, 23);
            this.btnLoad.TabIndex = 4;
            this.btnLoad.Text = "Load XML";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // lblMacroName
            // 
            this.lblMacroName.AutoSize = true;
            this.lblMacroName.Location = new System.Drawing.Point(367, 44);
            this.lblMacroName.Name = "lblMacroName";
            this.lblMacroName.Size = new System.Drawing.Size(104, 17);
            this.lblMacroName.TabIndex = 5;
            this.lblMacroName.Text = "<Macro Name>";
            // 
            // UnitTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(656, 511);
            this.Controls.Add(this.lblMacroName);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtXML);
            this.Controls.Add(this.lstActionParams);
            this.Controls.Add(this.cbMacro);
            this.Name = "UnitTest";
            this.Text = "UnitTest";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
