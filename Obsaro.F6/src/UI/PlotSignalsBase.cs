/*
 * Hosts a SignalControl that fills the panel, and adds a toolbar button that opens or closes a
 * floating harmonic spectrum window bound to that control. On load, the signal control is set up
 * once, which needs a dispatcher, and the Harmonics button is added to its tool strip.
 * ResyncToModel reads the current test, builds or clears the plot model and forces a full rebuild
 * with autoscaling. Preference changes become rebuild hints on the signal control, and the rebuild
 * runs only while the panel is showing. Activation and deactivation are passed on to the signal
 * control and show or hide the harmonics window.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Obsaro.Plotting.UI;
using Obsaro.Plotting.Model;
using Obsaro.UI.Shared;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.UI {

    /// <summary>
    /// Class derived from F6LeafPanelBase with member for plotting sampled valued and to display harmonics.
    /// </summary>
    public class PlotSignalsBase : F6LeafPanelBase {
        protected SignalControl signalControl1;

        /// <summary>
        /// Stays true until InitializeSignalControl runs with a non-null Dispatcher, so a later
        /// call from OnLoad or ResyncToModel retries the setup, and events are subscribed at most
        /// once.
        /// </summary>
        private bool m_bSignalControlNeedsInitialization = true;
        /// <summary>
        /// Toggled by the button and reset to false whenever the window closes, including when the
        /// user closes it directly.
        /// </summary>
        private bool m_bIsHarmonicsShowing = false;
        private Button btnHarmonics = new Button();

        /// <summary>
        /// Created on first show and set back to null in FormClosed, so each reopen after a close
        /// builds a new window.
        /// </summary>
        private HarmonicSpectrumPanel m_oHarmonicsPanel = null;

        public SignalControl SignalControl {
            get { return signalControl1; }
        }

        /// <summary>
        /// Called from ResyncToModel only when a test is present; the base returns null.
        /// </summary>
        protected virtual PlotModel CreatePlotModel() {
            return null;
        }

        public PlotSignalsBase()
            : base() {
            InitializeComponent();
            Dock = DockStyle.Fill;
            signalControl1.TimebaseControlVisible = false;
        }

        private void InitializeComponent() {
            this.signalControl1 = new SignalControl();
            this.SuspendLayout();
            // 
            // signalControl1
            // 
            this.signalControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.signalControl1.Location = new System.Drawing.Point(0, 0);
            this.signalControl1.Name = "signalControl1";
            this.signalControl1.Size = new System.Drawing.Size(856, 552);
            this.signalControl1.TabIndex = 0;
            // 
            // PlotPanel
            // 
            this.Controls.Add(this.signalControl1);
            this.Name = "PlotPanel";
            this.Size = new System.Drawing.Size(856, 552);
            this.ResumeLayout(false);
        }


        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Signal control setup comes first, then the Harmonics button is added to its tool
            // strip.
            InitializeSignalControl();
            InitializeToolbarAddons();
        }

        private void signalControl1_TimebaseChanged(object oSender, Obsaro.Preferences.PreferencesChangedEventArgs e) {
            // Passes timebase changes on as preference notifications with the same hint, item and
            // value.
            this.NotifyPreferencesChanged(e.Hint, e.Item, e.Value);
        }

        private void btnHarmonics_Click(object oSender, EventArgs e) {
            m_bIsHarmonicsShowing = !m_bIsHarmonicsShowing;

            if (m_bIsHarmonicsShowing) {
                if (m_oHarmonicsPanel == null) {
                    // Owned by the main form and bound to this panel's signal control.
                    m_oHarmonicsPanel = new HarmonicSpectrumPanel((Form)Dispatcher.MainForm, this.SignalControl);
                    // Places the window so its bottom-right corner meets the bottom-right of the
                    // working area of the screen showing this panel.
                    m_oHarmonicsPanel.Location = new Point(Screen.GetWorkingArea(this).Right - m_oHarmonicsPanel.Width,
                                                           Screen.GetWorkingArea(this).Bottom - m_oHarmonicsPanel.Height);
                    m_oHarmonicsPanel.FormClosed += new FormClosedEventHandler(m_oHarmonicsPanel_FormClosed);
                }
                m_oHarmonicsPanel.Show();
                m_oHarmonicsPanel.BringToFront();
            } else {
                // Close raises FormClosed, which clears the flag again and drops the window
                // reference.
                m_oHarmonicsPanel.Close();
            }
        }

        void m_oHarmonicsPanel_FormClosed(object sender, FormClosedEventArgs e) {
            m_bIsHarmonicsShowing = false;
            // DropListener runs while the reference is still valid, just before it is cleared.
            m_oHarmonicsPanel.DropListener();
            m_oHarmonicsPanel = null;
        }

        public override void UIStarted() {
            base.UIStarted();
        }

        public override void OnActivated() {
            base.OnActivated();
            signalControl1.HandleActivated();
            // The window is only hidden on deactivation, so the same instance and its state come
            // back here.
            if (m_oHarmonicsPanel != null)
                m_oHarmonicsPanel.Visible = true;
        }

        public override void OnDeactivated() {
            base.OnDeactivated();
            signalControl1.HandleDeactivated();
            if (m_oHarmonicsPanel != null)
                m_oHarmonicsPanel.Visible = false;
        }

        protected override void ResyncToModel() {
            InitializeSignalControl();
            m_oTest = F6Dispatcher.Test;
            if (m_oTest != null) {
                CreatePlotModel();
            } else {
                // With no test loaded, a null plot model is passed in before the rebuild.
                signalControl1.CreateNewPlotModel(null);
            }
            // Rebuilds everything, autoscales the time and amplitude ranges and rebuilds the plot
            // model.
            signalControl1.RebuildPlot(ERebuildHints.Everything,
                                            ERebuildHints.AutoScaleTimeRange,
                                            ERebuildHints.AutoScaleAmplitudeRange,
                                            ERebuildHints.RebuildPlotModel);
            base.ResyncToModel();
        }

        protected void UpdateHarmonics(Boolean bResetCursor) {
            // Does nothing while the window is closed; when bResetCursor is true, at least one
            // data cursor must exist, and the first one is passed, otherwise null.
            if (m_bIsHarmonicsShowing) {
                signalControl1.DataCursorMgr.CursorsVisible = true;
                m_oHarmonicsPanel.UpdatePlot(bResetCursor ? signalControl1.DataCursorMgr.DataCursors[0] : null);
            }
        }

        protected virtual void InitializeToolbarAddons() {
            btnHarmonics.Size = new Size(60, 25);
            btnHarmonics.Font = new Font("Tahoma", 7.0f);
            btnHarmonics.Text = SR.SignalsPlot_BtnHarmonics;
            btnHarmonics.Click += new EventHandler(btnHarmonics_Click);
            ToolStripControlHost host1 = new ToolStripControlHost(this.btnHarmonics);
            host1.ToolTipText = SR.SignalsPlot_BtnHarmonics_TT;
            this.SignalControl.AddToolStripItem(host1, true);
        }

        protected void InitializeSignalControl() {
            // With no Dispatcher this is skipped and the flag stays true for a later call.
            if (Dispatcher != null && m_bSignalControlNeedsInitialization) {
                signalControl1.InitializeSignalComponent((Form)Dispatcher.MainForm);

                signalControl1.TimebaseChanged += new PreferencesChangedEventHandler(signalControl1_TimebaseChanged);
                signalControl1.TraceVisibilityChanged += new EventHandler(signalControl1_TraceVisibilityChanged);

                // The readouts form may be null, so its options are set only when it exists.
                if (signalControl1.CursorReadoutsForm != null) {
                    signalControl1.CursorReadoutsForm.ShowStateReadout = true;
                    signalControl1.CursorReadoutsForm.DeltasEnabled = true;
                }
                m_bSignalControlNeedsInitialization = false;
            }
        }

        void signalControl1_TraceVisibilityChanged(object sender, EventArgs e) {
            // A change in trace visibility refreshes the harmonics without resetting the cursor.
            UpdateHarmonics(false);
        }

        /// <summary>
        /// Each recognized item adds one hint and breaks to the single RebuildPlot at the end.
        /// ShowGrid sets the grid directly and returns, and unrecognized items return without a
        /// rebuild. For example, an Axes_Y1 change adds Y1Axis, and the rebuild runs only if
        /// IsShowing.
        /// </summary>
        protected override void HandlePreferencesChanged(Obsaro.Preferences.PreferencesChangedEventArgs e) {
            base.HandlePreferencesChanged(e);

            if (e.Item is Plotting.Preferences.EPreferenceItemPlot) {
                switch ((Plotting.Preferences.EPreferenceItemPlot)e.Item) {
                    case Plotting.Preferences.EPreferenceItemPlot.Axes_Y1: signalControl1.AddRebuildHints(ERebuildHints.Y1Axis); break;
                    case Plotting.Preferences.EPreferenceItemPlot.Axes_Y2: signalControl1.AddRebuildHints(ERebuildHints.Y2Axis); break;
                    case Plotting.Preferences.EPreferenceItemPlot.Axes_YAxes: signalControl1.AddRebuildHints(ERebuildHints.YAxes); break;
                    case Plotting.Preferences.EPreferenceItemPlot.Annotation_ShowEvents: signalControl1.AddRebuildHints(ERebuildHints.Event); break;
                    case Plotting.Preferences.EPreferenceItemPlot.Annotation_Time: signalControl1.AddRebuildHints(ERebuildHints.TimeCursor); break;
                    case Plotting.Preferences.EPreferenceItemPlot.RefreshCompletePlot: signalControl1.AddRebuildHints(ERebuildHints.RebuildPlotModel); break;
                    case Plotting.Preferences.EPreferenceItemPlot.Annotation_Magnitude: signalControl1.AddRebuildHints(ERebuildHints.MagnitudeCursor); break;
                    // Value is cast straight to Boolean for this item.
                    case Plotting.Preferences.EPreferenceItemPlot.ShowGrid: signalControl1.ShowPlotGridLines = (Boolean)e.Value; return;
                    default: return;
                }
            } else if (e.Item is Obsaro.Preferences.EPreferenceItem) {
                switch ((Obsaro.Preferences.EPreferenceItem)e.Item) {
                    case Obsaro.Preferences.EPreferenceItem.Font_Reports: signalControl1.AddRebuildHints(ERebuildHints.ReportFonts); break;
                    case Obsaro.Preferences.EPreferenceItem.FrequencyFormat: signalControl1.AddRebuildHints(ERebuildHints.FrequencyFormat); break;
                    default: return;
                }
            } else {
                return;
            }
            // While the panel is hidden, the hint is added but no rebuild runs here.
            if (IsShowing) signalControl1.RebuildPlot();
        }
    }
}
