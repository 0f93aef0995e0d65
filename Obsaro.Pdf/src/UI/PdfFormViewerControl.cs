using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using O2S.Components.PDFView4NET;
using Obsaro.F6.Model;
using O2S.Components.PDFView4NET.Forms;
using O2S.Components.PDFView4NET.Graphics;
using Color = System.Drawing.Color;
using Obsaro.Pdf.Util;
using Syncfusion.Windows.Forms.Tools;
using O2S.Components.PDFView4NET.Annotations;

namespace Obsaro.Pdf.UI
{
	/// <summary>
	/// A user control that views, designs and fills PDF forms.
	/// </summary>
	public class PdfFormViewerControl : UserControl
	{
        #region Members

        private O2S.Components.PDFView4NET.PDFDocument m_oDocument;
        /// <summary>
        /// The widget last right-clicked in Edit mode, used by the Properties and Delete handlers.
        /// </summary>
        private PDFFieldWidget m_oClickedFieldWidget;
        private bool m_bDesignToolsVisible;

        private PdfStep m_oPdfStep;
    
        /// <summary>
        /// True while a label, not a plain text box, is being added.
        /// </summary>
        private bool m_bIsAddingTextboxAsLabel;
        private bool m_bIsHighlightingFields;
        /// <summary>
        /// The field value captured when editing starts; null outside an edit.
        /// </summary>
        private object m_oFieldPrevValue;
        #endregion

        /// <summary>
        /// Hidden from the designer and not serialized. The edit handlers set it when the form or
        /// its fields change.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NeedsSave { get; set; }

        public bool AllowFormFill
        {
            get { return m_oPdfPageView.AllowFormFill; }
            set { m_oPdfPageView.AllowFormFill = value; }
        }

        public bool HighlightFormFields
        {
            get { return m_bIsHighlightingFields;}
            set { SetHighlightFormFields(value); }
        }
        public PDFDocument Document
        {
            get
            {
                return m_oDocument;
            }
            set
            {
                SetDocument(value);
            }
        }

        public bool ToolsVisible
		{
			get { return m_bDesignToolsVisible;}
            set
            {
                m_bDesignToolsVisible = value;
                UpdateToolbarVisibilty();
            }
		}

        public PDFPageView PageView
        {
            get { return m_oPdfPageView; }
        }

        public event PdfFileOpeningEventHandler FileOpening;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PdfStep PdfStep
        {
            get { return m_oPdfStep; }
            set { m_oPdfStep = value; }
        }

        /// <summary>
        /// Initializes an instance of the PdfFormViewerControl class.
        /// </summary>
        public PdfFormViewerControl()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
            InitalizeLiterals();
            
            WireEvents();
            // A document is set at once, so Document and the view's document are not null after
            // construction.
            SetDocument(new PDFDocument(components));
            // Highlighting starts on, and the button is checked to match.
            tsbHighlightFields.Checked = HighlightFormFields = true;
            
        }

        public void SetTestRunning(bool bIsRunning, bool bCanEdit)
        {
            // While running, the design tools are hidden, filling is allowed and fields are always
            // highlighted. Outside a run, filling follows bCanEdit and highlighting follows the
            // toolbar button.
            ToolsVisible = !bIsRunning && bCanEdit;
            AllowFormFill = bIsRunning || bCanEdit;
            SetHighlightFormFields(bIsRunning || tsbHighlightFields.Checked);
            PageView.WorkMode = bIsRunning ? UserInteractiveWorkMode.None : UserInteractiveWorkMode.Edit;
        }

        public void RefreshHighlighting()
        {
            SetHighlightFormFields(m_bIsHighlightingFields);
        }

        private void SetHighlightFormFields(bool bHighlight)
        {
            if (Document != null && Document.Form != null)
            {
                foreach (PDFField oField in Document.Form.Fields)
                {
                    foreach (PDFFieldWidget oWidget in oField.Widgets)
                    {
                        if (bHighlight)
                        {
                            // The original colour is stored only when highlighting goes from off
                            // to on. Storing it again while highlighted would save Turquoise, and
                            // that would become the colour restored later.
                            if (!m_bIsHighlightingFields)
                            {
                                // Tag holds the colour as a decimal ARGB string; for example,
                                // opaque white is stored as "-1".
                                oWidget.Tag = ((PDFColor)oWidget.BackColor).ToGdiColor().ToArgb().ToString();
                            }


                            oWidget.BackColor = new PDFRgbColor(Color.Turquoise);
                        }
                        else
                        {
                            int iColor;
                            // A missing or unparsable Tag restores White.
                            oWidget.BackColor = new PDFRgbColor(int.TryParse(oWidget.Tag,out iColor)?Color.FromArgb(iColor):Color.White);
                        }
                    }    
                }
            }
            // Keeps the toolbar button in step with the state, whichever caller set it.
            tsbHighlightFields.Checked = m_bIsHighlightingFields = bHighlight;
        }


        private void InitalizeLiterals()
        {
            tsbFileOpen.ToolTipText = LocalizedStrings.SR.Toolbar_tooltip_open;
            tsbFileSave.ToolTipText = LocalizedStrings.SR.Toolbar_tooltip_save;
            tsbPanAndScan.ToolTipText = LocalizedStrings.SR.Toolbar_tooltip_pan;
            tsbEditFormFields.ToolTipText = LocalizedStrings.SR.Toolbar_tooltip_edit;
            tsbFieldTextBox.ToolTipText = LocalizedStrings.SR.Toolbar_tooltip_textbox;
            tsbFieldCheckBox.ToolTipText = LocalizedStrings.SR.Toolbar_tooltip_checkbox;
            tsbFieldListBox.ToolTipText = LocalizedStrings.SR.Toolbar_tooltip_listbox;
            tsbFieldComboBox.ToolTipText = LocalizedStrings.SR.Toolbar_tooltip_combobox;
            tsbFieldLabel.ToolTipText = LocalizedStrings.SR.Toolbar_tooltip_label;
            tsbHighlightFields.ToolTipText = LocalizedStrings.SR.Toolbar_tooltip_highlight_fields;
            tslZoom.Text = LocalizedStrings.SR.Toolbar_tooltip_zoom;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Index 2 is "100", so the view opens at 100% zoom. Setting the index also fires the
            // zoom handler.
            tscbxZoom.SelectedIndex = 2;
            // Sizes the panel to fit the toolstrip exactly.
            pnlMenu.Height = tsMainMenu.Bottom;
        }

        private void tsbFileOpen_Click(object sender, System.EventArgs e)
        {
            bool bCancel = false;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // PdfStep must be set before a file is opened. If a file is already attached,
                // replacing it needs confirmation.
                if (PdfStep.AttachedFile != null)
                {
                    if ( DialogResult.Cancel == MessageBox.Show(LocalizedStrings.SR.PdfMessage_OverwriteFileMessage,
                                                                LocalizedStrings.SR.PdfMessage_OverwriteFileCaption,MessageBoxButtons.OKCancel,MessageBoxIcon.Error))
                    {
                        return;
                    }
                }

                // The file is not loaded here. FileOpening subscribers receive its name and may
                // cancel.
                if (FileOpening != null)
                {
                    PdfOpeningCancelEventArgs oCancelEventArgs = new PdfOpeningCancelEventArgs(ofd.FileName);
                    FileOpening(this, oCancelEventArgs);
                    bCancel = oCancelEventArgs.Cancel;
                }

                // Design tools and highlighting are applied only when no subscriber cancelled.
                if (!bCancel)
                {
                    ToolsVisible = true;
                    SetHighlightFormFields(tsbHighlightFields.Checked);
                }
            }
        }

        private void tsbFileSave_Click(System.Object sender, System.EventArgs e)
        {
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Call the save method
                m_oDocument.Save(sfd.FileName);
            }
        }

        private void tsbPanAndScan_Click(System.Object sender, System.EventArgs e)
        {
            m_oPdfPageView.WorkMode = UserInteractiveWorkMode.PanAndScan;
        }

        private void tsbEditFormFields_Click(object sender, EventArgs e)
        {
            m_oPdfPageView.WorkMode = UserInteractiveWorkMode.Edit;
        }
        private void tsbFieldTextBox_Click(object sender, EventArgs e)
        {
            ToolStripButton oButton = (ToolStripButton) sender;
            // The text box and label buttons share this handler. The flag records which one was
            // pressed and is read when the field is added. EditWidgetProperties clears it once the
            // label dialog has been chosen.
            m_bIsAddingTextboxAsLabel = oButton == tsbFieldLabel;
            m_oPdfPageView.WorkMode = UserInteractiveWorkMode.AddTextBoxField;

        }

        private void tsbFieldCheckBox_Click(object sender, EventArgs e)
        {
            m_oPdfPageView.WorkMode = UserInteractiveWorkMode.AddCheckBoxField;

        }

        private void tsbFieldListBox_Click(object sender, EventArgs e)
        {
            m_oPdfPageView.WorkMode = UserInteractiveWorkMode.AddListBoxField;

        }
        private void tsbFieldComboBox_Click(object sender, EventArgs e)
        {
            m_oPdfPageView.WorkMode = UserInteractiveWorkMode.AddDropDownListField;
        }

        private void tscbxZoom_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Change the zoom percentage accordingly
            m_oPdfPageView.Zoom = (double)float.Parse(tscbxZoom.SelectedItem.ToString());
        }

        private void tsHighlightFields_Click(object sender, EventArgs e)
        {
            bool bHighlight = tsbHighlightFields.Checked;
            m_oPdfPageView.WorkMode = UserInteractiveWorkMode.PanAndScan;
            HighlightFormFields = bHighlight;
        }

        private void pageView_WorkModeChanged(object sender, EventArgs e)
        {
            // Switching highlighting off and on again, or on and off again, leaves the state as it
            // was but re-saves every widget's colour into its Tag and repaints it. This also
            // covers widgets added since the last pass. When highlighting is on, a widget with no
            // parsable Tag comes back White on the way through.
            HighlightFormFields = !HighlightFormFields;
            HighlightFormFields = !HighlightFormFields;
            tsbPanAndScan.Checked = m_oPdfPageView.WorkMode == UserInteractiveWorkMode.PanAndScan;
            tsbEditFormFields.Checked = m_oPdfPageView.WorkMode == UserInteractiveWorkMode.Edit;
            if (m_oPdfPageView.WorkMode != UserInteractiveWorkMode.AddTextBoxField)
            {
                m_bIsAddingTextboxAsLabel = false;
            }
            // Text box and label share the AddTextBoxField mode, so the label flag decides which
            // of the two buttons shows as checked.
            tsbFieldTextBox.Checked = m_oPdfPageView.WorkMode == UserInteractiveWorkMode.AddTextBoxField && !m_bIsAddingTextboxAsLabel;
            tsbFieldCheckBox.Checked = m_oPdfPageView.WorkMode == UserInteractiveWorkMode.AddCheckBoxField;
            tsbFieldListBox.Checked = m_oPdfPageView.WorkMode == UserInteractiveWorkMode.AddListBoxField;
            tsbFieldComboBox.Checked = m_oPdfPageView.WorkMode == UserInteractiveWorkMode.AddDropDownListField;
            tsbFieldLabel.Checked = m_oPdfPageView.WorkMode == UserInteractiveWorkMode.AddTextBoxField && m_bIsAddingTextboxAsLabel;
        }

        private void pageView_BeforeFieldAdd(object sender, BeforeFieldAddEventArgs e)
        {
        }

        private void pageView_AfterFieldAdd(object sender, AfterFieldAddEventArgs e)
        {
            // The name is set first because the data item's label and the lookup in
            // EditWidgetProperties both rely on it. GetDataEntryType must run before
            // EditWidgetProperties, which clears the label flag.
            e.Field.Name = UniqueFieldName(e.Field.Type, m_bIsAddingTextboxAsLabel);
            int iIndex = PageView.Document.Form.Fields.IndexOf(e.Field);
            DataEntryItem oItem = new DataEntryItem
                                     {
                                         Label = e.Field.Name,
                                         DataType = GetDataEntryType(e.Field)
                                     };
            // Inserting at the field's position keeps PdfStep.Items in the same order as
            // Form.Fields.
            PdfStep.Items.Insert(iIndex, oItem);

            EditWidgetProperties(e.Field.Widgets[0], e.Field.Name);

            // After a field is placed the view goes back to Edit, so each press of an add button
            // adds a single field.
            PageView.WorkMode = UserInteractiveWorkMode.Edit;
            NeedsSave = true;
            Obsaro.UI.Shared.TabPanelBase.s_oDispatcher.NotifyModelChanged(false);
        }

        private void pageView_FieldContextMenu(object sender, FieldContextMenuEventArgs e)
        {
            if (m_oPdfPageView.WorkMode == UserInteractiveWorkMode.Edit)
            {
                m_oClickedFieldWidget = e.FieldWidget;
                // The menu is offered only in Edit mode and only for these widget types. Labels
                // are text box widgets, so they are included.
                if (m_oClickedFieldWidget is PDFCheckBoxWidget ||
                    m_oClickedFieldWidget is PDFDropDownListWidget ||
                    m_oClickedFieldWidget is PDFListBoxWidget ||
                    m_oClickedFieldWidget is PDFTextBoxWidget)
                {
                    cmsFieldContextMenu.Show(m_oPdfPageView.PointToScreen(e.MousePosition));
                }
            }
        }

        private void pageView_AfterAnnotationResize(object sender, AfterAnnotationResizeEventArgs e)
        {
        }
        void m_oPdfPageView_FieldClick(object sender, FieldClickEventArgs e)
        {
            // Check boxes and radio lists are marked changed and rated on click. Other fields are
            // handled when editing ends.
            if (e.Field is PDFCheckBoxField || e.Field is PDFRadioButtonListField)
            {
                NeedsSave = true;
                EvaluateFieldValue(e.Field);
            }
        }

        void m_oPdfPageView_FieldBeginEdit(object sender, FieldEditEventArgs e)
        {
            toolTip1.ToolTipTitle = LocalizedStrings.SR.PdfView_TooltipTitle(e.Field.Name);
            // A single space stands in for an empty tooltip so that the tip and its field-name
            // title still appear. The tip is placed 10 pixels right of and below the cursor and
            // stays for 2000 ms.
            toolTip1.Show(string.IsNullOrEmpty(e.Field.Tooltip) ? " " : e.Field.Tooltip,this,PointToClient(new System.Drawing.Point(MousePosition.X + 10 ,MousePosition.Y + 10)),2000);
            m_oFieldPrevValue = e.Field.Value;
        }

        void m_oPdfPageView_FieldEndEdit(object sender, FieldEditEventArgs e)
        {
            bool bPrevNeedsSave = NeedsSave;
            // A change is detected when the value differs from the value before editing.
            if (!Equals(e.Field.Value, m_oFieldPrevValue))
            {
                NeedsSave = true;
            }
            // During a run a changed value is validated and then rated. A value that fails
            // validation restores NeedsSave to its state before this edit after the message is shown.
            if (PdfStep.TestRunning && NeedsSave)
            {
                // Validate the input as a decimal
                if (!PdfStep.ValidateTextBoxField(e.Field))
                {
                    MessageBox.Show(LocalizedStrings.SR.PdfMessage_enter_a_number);
                    NeedsSave = bPrevNeedsSave;
                }
                else
                {
                    EvaluateFieldValue(e.Field);
                }
            }
            // Cleared so the next edit does not compare against a stale value.
            m_oFieldPrevValue = null;

        }

        private void EvaluateFieldValue( PDFField oField)
        {
            if (PdfStep.TestRunning)
            {
                PdfStep.EvaluateRating(oField);
            }
        }
        
        private void menuFieldContextMenuProperties_Click(object sender, System.EventArgs e)
        {
            if (EditWidgetProperties(m_oClickedFieldWidget, m_oClickedFieldWidget.Field.Name))
            {
                NeedsSave = true;
            }
        }

        private bool EditWidgetProperties(PDFFieldWidget oWidget, string sFieldName)
        {
            int iIndex;
            DialogResult eResult = DialogResult.None;
            // The item is found by field name, so field names and item labels must stay equal; see
            // the copy after the dialog.
            DataEntryItem oItem = PdfStep.FindDataItemAndIndexByName(sFieldName, out iIndex);
            IPdfWidgetPropertyDialog oDialog = null;
            // Every path through the switch reaches EndContentUpdate. Returning before it would
            // leave the view inside a content update.
            m_oPdfPageView.BeginContentUpdate();
            switch (oWidget.Field.Type)
            {
                case PDFFieldType.TextBox:
                    // A text box is treated as a label when it is being added as one or when its
                    // item is already a label. Clearing the flag here stops the next text box from
                    // also becoming a label.
                    if (m_bIsAddingTextboxAsLabel  || oItem.DataType == EDataEntryData.Label)
                    {
                        oDialog = new PdfLabelPropertiesForm();
                        oDialog.DataEntryType = EDataEntryData.Label;
                        m_bIsAddingTextboxAsLabel = false;
                    }
                    else
                    {
                        oDialog = new PdfTextBoxPropertiesForm();
                        oDialog.DataEntryType = EDataEntryData.String;
                    }
                    oDialog.Widget = oWidget;
                    eResult = ((Form)oDialog).ShowDialog();
                    break;
                case PDFFieldType.CheckBox:
                    oDialog = new PdfCheckBoxPropertiesForm();
                    oDialog.Widget = oWidget;
                    eResult = ((Form)oDialog).ShowDialog();
                    break;
                case PDFFieldType.ListBox:
                    oDialog = new PdfListBoxPropertiesForm();
                    oDialog.Widget = oWidget;
                    eResult = ((Form)oDialog).ShowDialog();
                    if (eResult == DialogResult.OK)
                    {
                        // Choices are rewritten only when the dialog is accepted.
                        oItem.Choices = GetItemAsString((PDFListField)oWidget.Field);
                    }
                    break;
                case PDFFieldType.DropDownList:
                    oDialog = new PdfDropdownListPropertiesForm();
                    oDialog.Widget = oWidget;
                    eResult = ((Form)oDialog).ShowDialog();
                    if (eResult == DialogResult.OK)
                    {
                        oItem.Choices = GetItemAsString((PDFListField)oWidget.Field);
                    }  
                    break;
                default:
                    // Other field types get no dialog and are reported as unchanged.
                    eResult = DialogResult.Cancel;
                    break;
            }
            m_oPdfPageView.EndContentUpdate();
            // A cancelled dialog leaves the data item untouched.
            if (eResult != DialogResult.OK) return false;

            // The dialog may rename the field, so copying the name keeps later lookups by name
            // working.
            oItem.Label = oDialog.Widget.Field.Name;
            oItem.Text = oDialog.Widget.Field.Tooltip;

            // Labels are display-only: they are made read-only and drawn without a border.
            if (oDialog.DataEntryType == EDataEntryData.Label)
            {
                oDialog.Widget.Field.ReadOnly = true;
                oDialog.Widget.BorderWidth = 0;
            }
            return true;
        }
        
        private void tsmiFieldContextMenuDelete_Click(object sender, EventArgs e)
        {
            PDFField oField = m_oClickedFieldWidget.Field;

            if (DialogResult.Cancel == MessageBox.Show(LocalizedStrings.SR.PdfMessage_DeleteThisField(oField.Name),
                                                       LocalizedStrings.SR.PdfMessage_DeleteFieldCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Error))
            {
                return;
            }

            // When a field has several widgets, only the clicked widget is removed and the field
            // and its data item stay. Removing the last widget removes the field and its item as
            // well.
            if (oField.Widgets.Count > 1)
            {
                oField.Widgets.Remove(m_oClickedFieldWidget);
            }
            else
            {
                DataEntryItem oItem = PdfStep.FindDataItemByName(oField.Name);
                PdfStep.Items.Remove(oItem);
                m_oDocument.Form.Fields.Remove(oField);
            }
            NeedsSave = true;
        }

        #region Local Methods

        private void WireEvents()
        {
            this.tsbFileOpen.Click += new System.EventHandler(this.tsbFileOpen_Click);
            this.tsbFileSave.Click += new System.EventHandler(this.tsbFileSave_Click);
            this.tsbPanAndScan.Click += new System.EventHandler(this.tsbPanAndScan_Click);
            this.tsbEditFormFields.Click += new System.EventHandler(this.tsbEditFormFields_Click);
            this.tsbFieldTextBox.Click += new System.EventHandler(this.tsbFieldTextBox_Click);
            this.tsbFieldCheckBox.Click += new System.EventHandler(this.tsbFieldCheckBox_Click);
            this.tsbFieldListBox.Click += new System.EventHandler(this.tsbFieldListBox_Click);
            this.tsbFieldComboBox.Click += new System.EventHandler(this.tsbFieldComboBox_Click);
            this.tscbxZoom.SelectedIndexChanged += new System.EventHandler(this.tscbxZoom_SelectedIndexChanged);
            this.tsmiFieldContextMenuProperties.Click += new System.EventHandler(this.menuFieldContextMenuProperties_Click);
            this.tsmiFieldContextMenuDelete.Click += new System.EventHandler(this.tsmiFieldContextMenuDelete_Click);
            this.tsbHighlightFields.Click += new System.EventHandler(this.tsHighlightFields_Click);
            this.tsbFieldLabel.Click += new System.EventHandler(this.tsbFieldTextBox_Click);
            this.m_oPdfPageView.WorkModeChanged += new EventHandler<EventArgs>(pageView_WorkModeChanged);
            this.m_oPdfPageView.FieldContextMenu += new EventHandler<FieldContextMenuEventArgs>(pageView_FieldContextMenu);
            this.m_oPdfPageView.AfterFieldAdd += new EventHandler<AfterFieldAddEventArgs>(pageView_AfterFieldAdd);
            this.m_oPdfPageView.BeforeFieldAdd += new EventHandler<BeforeFieldAddEventArgs>(pageView_BeforeFieldAdd);
            this.m_oPdfPageView.FieldBeginEdit +=new EventHandler<FieldEditEventArgs>(m_oPdfPageView_FieldBeginEdit);
            this.m_oPdfPageView.FieldEndEdit +=new EventHandler<FieldEditEventArgs>(m_oPdfPageView_FieldEndEdit);
            this.m_oPdfPageView.FieldClick +=new EventHandler<FieldClickEventArgs>(m_oPdfPageView_FieldClick);
            this.m_oPdfPageView.AfterAnnotationResize += new EventHandler<AfterAnnotationResizeEventArgs>(pageView_AfterAnnotationResize);            
        }

        private void SetDocument(PDFDocument oDoc)
        {
            m_oDocument = oDoc;

            // Remove the Xml data 
            m_oDocument.Metadata = null;

            // These are just to be sure, since they're not actually shown in the viewer.
            m_oDocument.PageLayout = PDFPageLayout.SinglePage;
            m_oDocument.PageMode = PDFPageMode.UseNone;

            m_oDocument.SerialNumber = "<PDFVIEW4NET_SERIAL_NUMBER>";
            m_oPdfPageView.Document = m_oDocument;
            // Applies the current highlight state to the new document's fields.
            SetHighlightFormFields(m_bIsHighlightingFields);
        }

        private void UpdateToolbarVisibilty()
        {
            // The zoom controls, the highlight button and their separators are not set here, so
            // this method never hides them.
            tsSeparator1.Visible =
                tsSeparator3.Visible =
                    tsbFieldComboBox.Visible =
                        tsbFieldListBox.Visible =
                            tsbFieldCheckBox.Visible =
                                tsbFieldTextBox.Visible =
                                    tsbEditFormFields.Visible =
                                        tsbFieldLabel.Visible = 
                                        tsbPanAndScan.Visible =
                                            tsbFileSave.Visible =
                                                tsbFileOpen.Visible = m_bDesignToolsVisible;
        }

        public void HideDesignTools()
        {
            // Everything except Open is hidden.
            ToolsVisible = false;
            tsbFileOpen.Visible = true;
        }

        /// <summary>
        /// Names take the form New&lt;Type&gt;_&lt;n&gt;, for example NewTextBox_1, then
        /// NewTextBox_2 if that is taken; labels use NewLabel_. The count restarts at 1 on each
        /// call and the first free name is used.
        /// </summary>
        private String UniqueFieldName(PDFFieldType eType, bool bForceLabel)
        {
            string sNewName;
            int iCount = 1;
            string sTemplate = string.Format("{0}{1}_","New",bForceLabel ? "Label" :eType.ToString());
            do
            {
                sNewName = sTemplate + iCount++;
            } while (IsNameInUse(sNewName));
            return sNewName;
        }


        /// <summary>
        /// Text-like types, and any type not listed, follow the label flag. Check boxes map to
        /// OkIssues and lists to ListItem. The flag only means something before
        /// EditWidgetProperties clears it.
        /// </summary>
        private EDataEntryData GetDataEntryType(PDFField oFld)
        {
            switch(oFld.Type)
            {
                case PDFFieldType.TextBox:
                case PDFFieldType.PushButton:
                case PDFFieldType.RadioButton:
                    return m_bIsAddingTextboxAsLabel ? EDataEntryData.Label : EDataEntryData.String;
                case PDFFieldType.CheckBox:
                    return EDataEntryData.OkIssues;
                case PDFFieldType.DropDownList:
                case PDFFieldType.ListBox:
                    return EDataEntryData.ListItem;
            }
            return m_bIsAddingTextboxAsLabel ? EDataEntryData.Label : EDataEntryData.String;
        }

        private bool IsNameInUse(string sTest)
        {
            foreach (PDFField oFld in m_oDocument.Form.Fields)
            {
                // Names are compared exactly, so case matters.
                if (oFld.Name == sTest)
                {
                    return true;
                }
            }
            return false;
        }

        private string GetItemAsString(PDFListField oField)
        {
            return PDFHelper.FormatChoices(oField);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        
		#region Windows Form Designer generated code 

        private System.ComponentModel.IContainer components;
        private O2S.Components.PDFView4NET.PDFPageView m_oPdfPageView;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.ContextMenuStrip cmsFieldContextMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiFieldContextMenuProperties;
        private System.Windows.Forms.ToolStripMenuItem tsmiFieldContextMenuDelete;
        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.ToolStrip tsMainMenu;
        private System.Windows.Forms.ToolStripButton tsbFileOpen;
        private System.Windows.Forms.ToolStripButton tsbFileSave;
        private System.Windows.Forms.ToolStripSeparator tsSeparator2;
        private System.Windows.Forms.ToolStripButton tsbPanAndScan;
        private System.Windows.Forms.ToolStripSeparator tsSeparator1;
        private System.Windows.Forms.ToolStripButton tsbEditFormFields;
        private System.Windows.Forms.ToolStripButton tsbFieldTextBox;
        private System.Windows.Forms.ToolStripButton tsbFieldCheckBox;
        private System.Windows.Forms.ToolStripButton tsbFieldListBox;
        private System.Windows.Forms.ToolStripButton tsbFieldComboBox;
        private System.Windows.Forms.ToolStripSeparator tsSeparator3;
        private System.Windows.Forms.ToolStripLabel tslZoom;
        private System.Windows.Forms.ToolStripComboBox tscbxZoom;
        private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
        private System.Windows.Forms.ToolStripSeparator tsSeparator5;
        private System.Windows.Forms.ToolStripButton tsbHighlightFields;
        private System.Windows.Forms.ToolStripButton tsbFieldLabel;
        private System.Windows.Forms.ToolTip toolTip1;
               
		/// <summary>
		/// This call is required by the Windows Form Designer.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdfFormViewerControl));
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.m_oPdfPageView = new O2S.Components.PDFView4NET.PDFPageView();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.cmsFieldContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiFieldContextMenuProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFieldContextMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.tsMainMenu = new System.Windows.Forms.ToolStrip();
            this.tsbFileOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbFileSave = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPanAndScan = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEditFormFields = new System.Windows.Forms.ToolStripButton();
            this.tsbFieldTextBox = new System.Windows.Forms.ToolStripButton();
            this.tsbFieldCheckBox = new System.Windows.Forms.ToolStripButton();
            this.tsbFieldListBox = new System.Windows.Forms.ToolStripButton();
            this.tsbFieldComboBox = new System.Windows.Forms.ToolStripButton();
            this.tsbFieldLabel = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tslZoom = new System.Windows.Forms.ToolStripLabel();
            this.tscbxZoom = new System.Windows.Forms.ToolStripComboBox();
            this.tsSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHighlightFields = new System.Windows.Forms.ToolStripButton();
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cmsFieldContextMenu.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.tsMainMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            this.SuspendLayout();
            // 
            // ofd
            // 
            this.ofd.DefaultExt = "pdf";
            this.ofd.Filter = "PDF files (*.pdf)|*.pdf|All files (*.*)|*.*";
            // 
            // m_oPdfPageView
            // 
            this.m_oPdfPageView.AutoScroll = true;
            this.m_oPdfPageView.BackColor = System.Drawing.SystemColors.Window;
            this.m_oPdfPageView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_oPdfPageView.DefaultEllipseAnnotationBorderWidth = 1D;
            this.m_oPdfPageView.DefaultInkAnnotationWidth = 1D;
            this.m_oPdfPageView.DefaultRectangleAnnotationBorderWidth = 1D;
            this.m_oPdfPageView.DownscaleLargeImages = false;
            this.m_oPdfPageView.EnableRepeatedKeys = false;
            this.m_oPdfPageView.FormFieldHighlightColor = System.Drawing.Color.Turquoise;
            this.m_oPdfPageView.Location = new System.Drawing.Point(0, 31);
            this.borderLayout1.SetMinimumSize(this.m_oPdfPageView, new System.Drawing.Size(989, 481));
            this.m_oPdfPageView.Name = "m_oPdfPageView";
            this.m_oPdfPageView.PageDisplayLayout = O2S.Components.PDFView4NET.PDFPageDisplayLayout.OneColumn;
            this.m_oPdfPageView.PageNumber = 0;
            this.borderLayout1.SetPosition(this.m_oPdfPageView, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.m_oPdfPageView, new System.Drawing.Size(989, 510));
            this.m_oPdfPageView.RenderingProgressColor = System.Drawing.Color.Empty;
            this.m_oPdfPageView.RequiredFormFieldHighlightColor = System.Drawing.Color.Empty;
            this.m_oPdfPageView.ScrollPosition = new System.Drawing.Point(0, 0);
            this.m_oPdfPageView.Size = new System.Drawing.Size(1041, 506);
            this.m_oPdfPageView.SubstituteFonts = null;
            this.m_oPdfPageView.TabIndex = 1;
            this.m_oPdfPageView.UseWinFormsControlsForFormFields = true;
            this.m_oPdfPageView.VerticalPageSpacing = 5;
            this.m_oPdfPageView.WorkMode = O2S.Components.PDFView4NET.UserInteractiveWorkMode.PanAndScan;
            // 
            // sfd
            // 
            this.sfd.DefaultExt = "pdf";
            this.sfd.Filter = "PDF files (*.pdf)|*.pdf|All files (*.*)|*.*";
            // 
            // cmsFieldContextMenu
            // 
            this.cmsFieldContextMenu.ImageScalingSize = new System.Drawing.Size(17, 17);
            this.cmsFieldContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFieldContextMenuProperties,
            this.tsmiFieldContextMenuDelete});
            this.cmsFieldContextMenu.Name = "cmsFieldContextMenu";
            this.cmsFieldContextMenu.Size = new System.Drawing.Size(138, 52);
            // 
            // tsmiFieldContextMenuProperties
            // 
            this.tsmiFieldContextMenuProperties.Name = "tsmiFieldContextMenuProperties";
            this.tsmiFieldContextMenuProperties.Size = new System.Drawing.Size(137, 24);
            this.tsmiFieldContextMenuProperties.Text = "Properties";
            // 
            // tsmiFieldContextMenuDelete
            // 
            this.tsmiFieldContextMenuDelete.Name = "tsmiFieldContextMenuDelete";
            this.tsmiFieldContextMenuDelete.Size = new System.Drawing.Size(137, 24);
            this.tsmiFieldContextMenuDelete.Text = "Delete";
            // 
            // pnlMenu
            // 
            this.pnlMenu.Controls.Add(this.tsMainMenu);
            this.pnlMenu.Location = new System.Drawing.Point(0, 0);
            this.borderLayout1.SetMinimumSize(this.pnlMenu, new System.Drawing.Size(989, 29));
            this.pnlMenu.Name = "pnlMenu";
            this.borderLayout1.SetPosition(this.pnlMenu, Syncfusion.Windows.Forms.Tools.BorderPosition.Top);
            this.borderLayout1.SetPreferredSize(this.pnlMenu, new System.Drawing.Size(989, 31));
            this.pnlMenu.Size = new System.Drawing.Size(1041, 31);
            this.pnlMenu.TabIndex = 14;
            // 
            // tsMainMenu
            // 
            this.tsMainMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMainMenu.ImageScalingSize = new System.Drawing.Size(17, 17);
            this.tsMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFileOpen,
            this.tsbFileSave,
            this.tsSeparator2,
            this.tsbPanAndScan,
            this.tsSeparator1,
            this.tsbEditFormFields,
            this.tsbFieldTextBox,
            this.tsbFieldCheckBox,
            this.tsbFieldListBox,
            this.tsbFieldComboBox,
            this.tsbFieldLabel,
            this.tsSeparator3,
            this.tslZoom,
            this.tscbxZoom,
            this.tsSeparator5,
            this.tsbHighlightFields});
            this.tsMainMenu.Location = new System.Drawing.Point(1, 1);
            this.tsMainMenu.Name = "tsMainMenu";
            this.tsMainMenu.Size = new System.Drawing.Size(392, 25);
            this.tsMainMenu.TabIndex = 15;
            this.tsMainMenu.Text = "toolStrip1";
            // 
            // tsbFileOpen
            // 
            this.tsbFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFileOpen.Image = global::Obsaro.Pdf.Properties.Resources.fileopen16;
            this.tsbFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFileOpen.Name = "tsbFileOpen";
            this.tsbFileOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbFileOpen.Text = "Open";
            this.tsbFileOpen.ToolTipText = "Open";
            // 
            // tsbFileSave
            // 
            this.tsbFileSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFileSave.Image = global::Obsaro.Pdf.Properties.Resources.filesave16;
            this.tsbFileSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFileSave.Name = "tsbFileSave";
            this.tsbFileSave.Size = new System.Drawing.Size(23, 22);
            this.tsbFileSave.Text = "Save";
            // 
            // tsSeparator2
            // 
            this.tsSeparator2.Name = "tsSeparator2";
            this.tsSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPanAndScan
            // 
            this.tsbPanAndScan.Checked = true;
            this.tsbPanAndScan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbPanAndScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPanAndScan.Image = global::Obsaro.Pdf.Properties.Resources.Hand16;
            this.tsbPanAndScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPanAndScan.Name = "tsbPanAndScan";
            this.tsbPanAndScan.Size = new System.Drawing.Size(23, 22);
            this.tsbPanAndScan.Text = "Pan and Scan";
            // 
            // tsSeparator1
            // 
            this.tsSeparator1.Name = "tsSeparator1";
            this.tsSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbEditFormFields
            // 
            this.tsbEditFormFields.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEditFormFields.Image = global::Obsaro.Pdf.Properties.Resources.AnnotationEdit16;
            this.tsbEditFormFields.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditFormFields.Name = "tsbEditFormFields";
            this.tsbEditFormFields.Size = new System.Drawing.Size(23, 22);
            this.tsbEditFormFields.Text = "Edit form fields";
            this.tsbEditFormFields.ToolTipText = "Edit form fields";
            // 
            // tsbFieldTextBox
            // 
            this.tsbFieldTextBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFieldTextBox.Image = global::Obsaro.Pdf.Properties.Resources.FieldTextBox;
            this.tsbFieldTextBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFieldTextBox.Name = "tsbFieldTextBox";
            this.tsbFieldTextBox.Size = new System.Drawing.Size(23, 22);
            this.tsbFieldTextBox.Text = "Textbox field";
            // 
            // tsbFieldCheckBox
            // 
            this.tsbFieldCheckBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFieldCheckBox.Image = global::Obsaro.Pdf.Properties.Resources.FieldCheckBox;
            this.tsbFieldCheckBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFieldCheckBox.Name = "tsbFieldCheckBox";
            this.tsbFieldCheckBox.Size = new System.Drawing.Size(23, 22);
            this.tsbFieldCheckBox.Text = "Check Box";
            // 
            // tsbFieldListBox
            // 
            this.tsbFieldListBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFieldListBox.Image = global::Obsaro.Pdf.Properties.Resources.FieldListBox;
            this.tsbFieldListBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFieldListBox.Name = "tsbFieldListBox";
            this.tsbFieldListBox.Size = new System.Drawing.Size(23, 22);
            this.tsbFieldListBox.Text = "List Box";
            // 
            // tsbFieldComboBox
            // 
            this.tsbFieldComboBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFieldComboBox.Image = global::Obsaro.Pdf.Properties.Resources.FieldComboBox;
            this.tsbFieldComboBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFieldComboBox.Name = "tsbFieldComboBox";
            this.tsbFieldComboBox.Size = new System.Drawing.Size(23, 22);
            this.tsbFieldComboBox.Text = "Combo Box";
            // 
            // tsbFieldLabel
            // 
            this.tsbFieldLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFieldLabel.Image = ((System.Drawing.Image)(resources.GetObject("tsbFieldLabel.Image")));
            this.tsbFieldLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFieldLabel.Name = "tsbFieldLabel";
            this.tsbFieldLabel.Size = new System.Drawing.Size(23, 22);
            this.tsbFieldLabel.Text = "Label field";
            this.tsbFieldLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tsSeparator3
            // 
            this.tsSeparator3.Name = "tsSeparator3";
            this.tsSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tslZoom
            // 
            this.tslZoom.Name = "tslZoom";
            this.tslZoom.Size = new System.Drawing.Size(45, 22);
            this.tslZoom.Text = "Zoom:";
            // 
            // tscbxZoom
            // 
            this.tscbxZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbxZoom.Items.AddRange(new object[] {
            "50",
            "75",
            "100",
            "150",
            "200",
            "300"});
            this.tscbxZoom.Name = "tscbxZoom";
            this.tscbxZoom.Size = new System.Drawing.Size(79, 25);
            // 
            // tsSeparator5
            // 
            this.tsSeparator5.Name = "tsSeparator5";
            this.tsSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbHighlightFields
            // 
            this.tsbHighlightFields.CheckOnClick = true;
            this.tsbHighlightFields.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHighlightFields.Image = ((System.Drawing.Image)(resources.GetObject("tsbHighlightFields.Image")));
            this.tsbHighlightFields.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHighlightFields.Name = "tsbHighlightFields";
            this.tsbHighlightFields.Size = new System.Drawing.Size(23, 22);
            this.tsbHighlightFields.Text = "toolStripButton1";
            this.tsbHighlightFields.ToolTipText = "Highlight form fields";
            // 
            // borderLayout1
            // 
            this.borderLayout1.ContainerControl = this;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.VGap = 0;
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipTitle = "Field name:";
            // 
            // PdfFormViewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(101F, 101F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.m_oPdfPageView);
            this.Name = "PdfFormViewerControl";
            this.Size = new System.Drawing.Size(1041, 537);
            this.cmsFieldContextMenu.ResumeLayout(false);
            this.pnlMenu.ResumeLayout(false);
            this.pnlMenu.PerformLayout();
            this.tsMainMenu.ResumeLayout(false);
            this.tsMainMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
