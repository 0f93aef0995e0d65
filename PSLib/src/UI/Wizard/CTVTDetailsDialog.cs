using Obsaro.F6.Model.Wizard;
using Obsaro.Infrastructure;
using CysaRo;
using System;
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;
using EVoltOrientation = Obsaro.F6.Model.EVoltOrientation;

namespace Obsaro.PSLib.UI.Wizard
{
    public partial class CTVTDetailsDialog : Form
    {
        /// <summary>
        /// Info object to store the user selection
        /// </summary>
        private InputConfigInfo m_oInfo;

        /// <summary>
        /// If dialog was opened for V object (if false it is C)
        /// </summary>
        private bool m_bIsV;

        /// <summary>
        /// The unique temp CTVT to be non committal
        /// </summary>
        private string m_sTmpCTVTName;

        /// <summary>
        /// The unique temp PU name to be non committal
        /// </summary>
        private string m_sTmpPUBaseName;

        public CTVTDetailsDialog(WizardModel oModel, InputConfigInfo oInfo)
        {
            // Store to local members
            m_oInfo = oInfo;

            // Both names are prepared before the controls exist, so switching the input type only
            // toggles between them and never asks the model again.
            CreateUniqueTmpNames(oModel, oInfo);

            InitializeComponent();

            // This must follow InitializeComponent, because it replaces the button texts the
            // designer sets.
            InitializeLiterals();
            
            //Set type to C/VT
            rbCtVt.Checked = true;

            //Set custom from the edit value
            rbCustom.Checked = oInfo.IsPuBase;

            // Set local values
            txtLabel.Text = oInfo.Label;
            txtNomCurrent.DoubleValue = oInfo.IsPuBase ? oInfo.BaseValue : oInfo.NominalValue;

            //Set for V or for C
            m_bIsV = oInfo.Units == ECtVtPuUnits.V;

            // Set orientation
            CysaRo.CysaRo.Localizer.FillFromEnum(cmbOrientation, typeof(EVoltOrientation));
            cmbOrientation.SelectedValue = oInfo.Orientation;

            // Handle local event
            rbCustom.CheckedChanged += new EventHandler(rbCustom_CheckedChanged);

            // Update visuals
            rbCustom_CheckedChanged(null, null);

            //Handle spaces in textbox
            this.txtLabel.KeyDown += new KeyEventHandler(txtLabel_KeyDown);

            // Update UI
            SetVisualCues();
        }

        private void InitializeLiterals()
        {
            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
        }
        
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Store if user clicked OK
            if (DialogResult == DialogResult.OK)
            {
                // Update changed values
                m_oInfo.Label = txtLabel.Text;
                m_oInfo.IsPuBase = rbCustom.Checked;
                // Only the name that matches the chosen type is stored, and the other proposal is
                // dropped. The model itself is not changed here, and Cancel leaves the info
                // untouched.
                m_oInfo.Name = rbCustom.Checked ? m_sTmpPUBaseName : m_sTmpCTVTName;
                // This is written for current inputs too, where the hidden combo still holds the
                // orientation loaded from the info.
                m_oInfo.Orientation = (EVoltOrientation)cmbOrientation.SelectedValue;

                // Only one of the two values is overwritten. The other keeps whatever the info
                // already held.
                if (rbCustom.Checked)
                {
                    m_oInfo.BaseValue = txtNomCurrent.DoubleValue;
                }
                else
                {
                    m_oInfo.NominalValue = txtNomCurrent.DoubleValue;
                }
            }
        }

        /// <summary>
        /// Custom CT/VT changed
        /// </summary>
        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            // The constructor also calls this directly with null arguments, so it must not use
            // sender or e.
            SetVisualCues();
        }

        private void txtLabel_KeyDown(object sender, KeyEventArgs e)
        {
            // Check if it hit the space bar
            e.SuppressKeyPress = (e.KeyCode == Keys.Space);

            // Only if space was pressed
            if (e.SuppressKeyPress)
            {
                SystemSounds.Beep.Play();
            }
        }

        /// <summary>
        /// Stores to unique names
        /// </summary>
        private void CreateUniqueTmpNames(WizardModel oModel, InputConfigInfo oInfo)
        {
            int iNextIndex;
            string sCandidate;

            // Make sure the names are unique
            if (!oInfo.IsPuBase && !String.IsNullOrEmpty(oInfo.Name))
            {
                // If it is not custom PP use the element name
                m_sTmpCTVTName = oInfo.Name;
            }
            else
            {
                // Index of new
                iNextIndex = 1;

                // The first candidate uses index 1. The loop stops at the first name the model
                // does not report as in use.
                do
                {
                    // For example, current gives "CT1", "CT2" and so on, and voltage gives "VT1".
                    sCandidate = (oInfo.Units == ECtVtPuUnits.A ? "C" : "V") + "T" + iNextIndex++;
                } while (oModel.IsNameInUse(sCandidate));

                m_sTmpCTVTName = sCandidate;
            }

            // A stored name is reused only if it belongs to the same kind. Otherwise a new one is
            // proposed, such as "VBase1" or "IBase1".
            if (oInfo.IsPuBase && !String.IsNullOrEmpty(oInfo.Name))
            {
                // If it is custom, use stored value
                m_sTmpPUBaseName = oInfo.Name;
            }
            else
            {
                //Index of new
                iNextIndex = 1;

                do
                {
                    sCandidate = (oInfo.Units == ECtVtPuUnits.V ? "VBase" : "IBase") + iNextIndex++;
                } while (oModel.IsNameInUse(sCandidate));

                m_sTmpPUBaseName = sCandidate;
            }
        }

        /// <summary>
        /// Sets the visual states on this form 
        /// </summary>
        private void SetVisualCues()
        {
            // The title and label show the proposed name, for example "$CT1 Details".
            string sTmpName = rbCustom.Checked ? m_sTmpPUBaseName : m_sTmpCTVTName;

            //Set the name
            Text = "$" + sTmpName + " Details";

            // Set the number
            lblNum.Text = "$" + sTmpName + " Label";

            //Show oriegnation only if V
            cmbOrientation.Visible = m_bIsV;

            if (rbCustom.Checked)
            {
                // Custom
                lblNomCurrent.Text = (m_bIsV ? "$Base Voltage (V)" : "$Base Current (A)");
            }
            else
            {
                // CT/VT 
                lblNomCurrent.Text = (m_bIsV ? "$VT Nom Voltage (V)" : "$CT Nom Current (A)");
            }

            // Show C/VT values
            rbCtVt.Text = (m_bIsV ? "$VT" : "$CT");
        }
    }
}
