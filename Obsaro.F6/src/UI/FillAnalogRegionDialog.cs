/*
 * Collects amplitude, a DC flag, frequency and phase for filling a region of an analog channel,
 * editing them in grid cells bound to the dialog's own properties. The constructor hides the grid
 * headers, sets localized labels, seeds Frequency from the test's nominal relay frequency and then
 * binds the cells. CellChanged, the grid's change callback, re-runs SetupFreqAndPhase when the DC
 * row changes. Callers read the properties once the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Preferences;
using Obsaro.F6.Model;
using Obsaro.Units;

namespace Obsaro.F6.UI
{
    public partial class FillAnalogRegionDialog : System.Windows.Forms.Form, Obsaro.UI.Grid.ICellChangeListener
    {
        /// <summary>
        /// Grid row indices of the editable fields; labels sit in column 1 and values in column 2,
        /// while row 1 is the title banner covering both columns.
        /// </summary>
        private const int AMP = 2;
        private const int DC = 3;
        private const int FRQ = 4;
        private const int PHA = 5;

        private AnalogChannel m_oAnalogChannel;
        private SessionPreferences m_oSessionPrefs;

        private double m_dfAmplitude;
        private double m_dfPhase;
        private double m_dfFrequency;
        private bool m_bIsDC;

        #region properties
        public bool IsDC
        {
            get { return m_bIsDC; }
            set { m_bIsDC = value; }
        }
        public double Amplitude
        {
            get { return m_dfAmplitude; }
            set { m_dfAmplitude = value; }
        }
        public double Phase
        {
            get { return m_dfPhase; }
            set { m_dfPhase = value; }
        }
        public double Frequency
        {
            get { return m_dfFrequency; }
            set { m_dfFrequency = value; }
        }
        #endregion


        public FillAnalogRegionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// RefreshGrid reads m_oAnalogChannel and m_oSessionPrefs, so it must run after both are
        /// assigned. Location is applied as given because StartPosition is Manual.
        /// </summary>
        public FillAnalogRegionDialog(TestBase oTest, AnalogChannel oAnalogChannel, Point oLocation, SessionPreferences oPreferences)
            : this()
        {
            InitializeGrid();
            IntializeLiterals();

            this.Location = oLocation;

            // Amplitude and Phase start at 0 and IsDC at false; only Frequency gets a default.
            m_dfFrequency = oTest.RelayNominalFrequency;

            m_oAnalogChannel = oAnalogChannel;
            m_oSessionPrefs = oPreferences;

            RefreshGrid();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Forces a repaint each time the dialog is activated.
            this.Refresh();
        }

        private void RefreshGrid()
        {
            grid1.BeginUpdate();

            string sUnit = F6Shared.Localizer.EnumString(typeof(EUnits), m_oAnalogChannel.Units);
            sUnit = UnitsConverterBase.EscapedFormatString(sUnit); // accounts for degC/degF
            // The unit name is substituted into the session's analog format string, so amplitude
            // cells show the channel's units.
            string sFormat = String.Format(m_oSessionPrefs.GridBasicFormatStringAnalog, sUnit);

            grid1.SetDecimalBinding(AMP, 2, this, null, this, "Amplitude", sFormat);
            grid1.SetCheckBoxBinding(DC, 2, this, null, this, "IsDC");

            SetupFreqAndPhase();

            grid1.EndUpdate();
        }

        private void SetupFreqAndPhase()
        {
            // While DC is set, the frequency and phase cells are cleared and then disabled.
            // Otherwise they are bound to the Frequency and Phase properties.
            if (this.IsDC)
            {
                grid1.SetCellValue(FRQ, 2, null);
                grid1.SetCellValue(PHA, 2, null);
            }
            else
            {
                grid1.SetDecimalBinding(FRQ, 2, this, null, this, "Frequency", m_oSessionPrefs.GridBasicFormatStringCycles);
                grid1.SetDecimalBinding(PHA, 2, this, null, this, "Phase", m_oSessionPrefs.GridFormatStringRotation);
            }

            grid1.SetCellDisabled(FRQ, 2, this.IsDC);
            grid1.SetCellDisabled(PHA, 2, this.IsDC);
        }

        #region ICellChangeListener Members

        public void CellChanged(Obsaro.UI.Grid.BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Only the DC row affects other cells, so other edits need no action here.
            if (ixRow == DC)
                SetupFreqAndPhase();
        }

        #endregion

        private void InitializeGrid()
        {
            grid1.BeginUpdate();

            // Row 0 and column 0 are the grid's header row and column; hiding them leaves only the
            // title and field rows visible.
            grid1.HideCols[0] = grid1.HideRows[0] = true;
            grid1.ForceGridToExactSize = true;

            grid1.EndUpdate();
        }

        private void IntializeLiterals()
        {
            Text = SR.FillRegionDlg_Title;
            grid1[1, 1].Text = SR.FillRegionDlg_GridTitle;
            grid1[AMP, 1].Text = SR.FillRegionDlg_Amplitude;
            grid1[DC, 1].Text = SR.FillRegionDlg_DC;
            grid1[FRQ, 1].Text = SR.FillRegionDlg_Frequency;
            grid1[PHA, 1].Text = SR.FillRegionDlg_Phase;

            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
        }
    }
}
