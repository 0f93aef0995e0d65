/*
 * Serves as the shared base for F6 leaf test panels, which edit one test at a time. It exposes the
 * active test through typed views and builds popup menus for sources, units, playback channels,
 * channel renames, triggers and states. Those menus carry model objects or ID strings in their
 * item tags, and handlers read the tags back. The class binds grid cells for amplitude, frequency,
 * phase, DC and trigger events with range checks. It also keeps playback state sample bounds in
 * step with the COMTRADE channel data and gathers formula errors from the relay, plan and tests.
 * Before some menus are shown, m_oCurrentState and m_oTriggerMenu are set so the click handlers
 * can find their target, and most model edits end with NotifyModelChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.FormulaEngine;
using Obsaro.Preferences;
using Obsaro.UI.Formula;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using Obsaro.Units;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Infrastructure = Obsaro.Infrastructure;
using GridControlBase = Syncfusion.Windows.Forms.Grid.GridControlBase;
using Color = System.Drawing.Color;
using GeneratedSignal = Obsaro.F6.Model.GeneratedSignal;
using Rectangle = System.Drawing.Rectangle;
using Source = Obsaro.F6.Model.Source;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Common base class for F6 ProtectionSuite leaf test planel classes.
    /// </summary>
    public class F6LeafPanelBase : LeafPanelBase
    {
        #region Fields

        protected const string SOURCE_MENU = "SrcMenu";
        /// <summary>
        /// Tag of the multi-source item in the simple source menu; a click handler tells it apart
        /// from a Source tag and from the None item's null tag.
        /// </summary>
        protected const string MULTI_SRC = "MultiSrc";
        /// <summary>
        /// Tag string on the triggers menu's add-new-input item; triggersMenu_click matches it by
        /// string value, so it must differ from anything else a trigger item could carry.
        /// </summary>
        static string ADD_INPUT_TAG = "AddInput";

        /// <summary>
        /// The active TestBase within the RelayTestPlan; synonym for ActiveTestBase
        /// </summary>
        protected TestBase m_oTest;


        /// <summary>
        /// the state that is having its next state set
        /// </summary>
        protected State m_oCurrentState;

        /// <summary>
        /// Last triggers menu shown. Its ParentBarItem.Tag holds the ITriggerHolder being edited,
        /// which triggersMenu_click reads back, so a click always refers to the most recent
        /// ShowTriggersMenu call.
        /// </summary>
        private PopupMenu m_oTriggerMenu;

        /// <summary>
        /// Rename menus for output and input channels, built on first read by the OutputsMenu and
        /// InputsMenu getters and reused after that; BasicRenameGooseItemClick reads them to find
        /// the grid they were shown over.
        /// </summary>
        private PopupMenu m_oOutputsMenu;
        private PopupMenu m_oInputsMenu;

        /// <summary>
        /// Backing value for ShowAmplitude; this class only reads and writes it through the
        /// property.
        /// </summary>
        private bool m_bShowAmplitude;

        #endregion

        #region Properties

        public F6Dispatcher F6Dispatcher
        {
            // Casts the base dispatcher, so a panel hosted by a dispatcher of another type throws
            // InvalidCastException here; the state duration limits read the nominal frequency
            // through this property.
            get
            {
                return (F6Dispatcher)Dispatcher;
            }
        }

        /// <summary>
        /// The active TestBase 
        /// </summary>
        /// <summary>
        /// True while the panel has no test to edit, so its controls only show.
        /// </summary>
        protected bool TestReadOnly
        {
            get { return m_oTest == null; }
        }

        protected TestBase Test
        {
            get { return m_oTest; }
        }

        /// <summary>
        /// Returns m_oTest as type GenericResponseTest
        /// </summary>
        protected GenericResponseTest GRT
        {
            // Each typed view below uses an as cast, so it yields null when the active test is of
            // another type or when there is no test; callers must check for null before use.
            get { return m_oTest as GenericResponseTest; }
        }

        /// <summary>
        /// Returns m_oTest as type StateSimulationTest
        /// </summary>
        protected StateSimulationTest SSimTest
        {
            get { return m_oTest as StateSimulationTest; }
        }

        /// <summary>
        /// Returns m_oTest as type TransducerTestBase
        /// </summary>
        protected TransducerTestBase XDTest
        {
            get { return m_oTest as TransducerTestBase; }
        }

        /// <summary>
        /// Returns m_oTest as type PmuTestBase
        /// </summary>
        protected PmuTestBase PmuTest
        {
            get { return m_oTest as PmuTestBase; }
        }

        /// <summary>
        /// Returns m_oTest as type ExternStep
        /// </summary>
        protected ExternStep ExternTest
        {
            get { return m_oTest as ExternStep; }
        }

        /// <summary>
        /// Returns m_oTest as type TransientPlaybackTest
        /// </summary>
        protected TransientPlaybackTest TransTest
        {
            get { return m_oTest as TransientPlaybackTest; }
        }

        /// <summary>
        /// Returns m_oTest as type IPlaybackTest
        /// </summary>
        protected IPlaybackTest PlaybackTest
        {
            // Unlike the other views this is a direct cast, so it throws InvalidCastException when
            // the active test does not implement IPlaybackTest; it is null only when there is no
            // test.
            get { return (IPlaybackTest)m_oTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tCurrentCharTest
        /// </summary>
        protected F6tCurrentCharTest ICharTest
        {
            get { return m_oTest as F6tCurrentCharTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tVoltageCharTest
        /// </summary>
        protected F6tVoltageCharTest VCharTest
        {
            get { return m_oTest as F6tVoltageCharTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tFreqCharTest
        /// </summary>
        protected F6tFreqCharTest FCharTest
        {
            get { return m_oTest as F6tFreqCharTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tVFCharTest
        /// </summary>
        protected F6tVFCharTest VFCharTest
        {
            get { return m_oTest as F6tVFCharTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tDifferentialTest
        /// </summary>
        protected F6tDifferentialTest DiffTest
        {
            get { return m_oTest as F6tDifferentialTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tDirectionalTest
        /// </summary>
        protected F6tDirectionalTest DirTest
        {
            get { return m_oTest as F6tDirectionalTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tImpedanceTestBase
        /// </summary>
        protected F6tImpedanceTestBase ImpedTestBase
        {
            get { return m_oTest as F6tImpedanceTestBase; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tImpedanceTest
        /// </summary>
        protected F6tImpedanceTest ImpedTest
        {
            get { return m_oTest as F6tImpedanceTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tImpedanceMTATest
        /// </summary>
        protected F6tImpedanceMTATest ImpedMTATest
        {
            get { return m_oTest as F6tImpedanceMTATest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tIVFTest
        /// </summary>
        protected F6tIVFTest IVFTest
        {
            get { return m_oTest as F6tIVFTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tImpedanceCharTest
        /// </summary>
        protected F6tImpedanceCharTest ImpedCharTest
        {
            get { return m_oTest as F6tImpedanceCharTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tImpedanceTimeTest
        /// </summary>
        protected F6tImpedanceTimeTest ImpedTimeTest
        {
            get { return m_oTest as F6tImpedanceTimeTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tClassicSwingTest
        /// </summary>
        protected F6tClassicSwingTest ClassicSwingTest
        {
            get { return m_oTest as F6tClassicSwingTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tUserSwingTest
        /// </summary>
        protected F6tUserSwingTest UserSwingTest
        {
            get { return m_oTest as F6tUserSwingTest; }
        }

        /// <summary>
        /// Returns m_oTest as type F6tTestBase
        /// </summary>
        protected F6tTestBase F6tTest
        {
            get { return m_oTest as F6tTestBase; }
        }


        protected PopupMenu OutputsMenu
        {
            // Builds the sixteen LP items plus the GOOSE output item on first read; later reads
            // return the same menu, so item tags set by an earlier prompt persist between
            // showings.
            get
            {
                // build as needed
                if (m_oOutputsMenu == null) BasicBuildChannelMenu(false);
                return m_oOutputsMenu;
            }
        }

        protected PopupMenu InputsMenu
        {
            // Same lazy build for the LN input items and the GOOSE input item.
            get
            {
                //build as needed
                if (m_oInputsMenu == null) BasicBuildChannelMenu(true);
                return m_oInputsMenu;
            }
        }

        public bool ShowAmplitude
        {
            get { return m_bShowAmplitude; }
            set { m_bShowAmplitude = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Maps the active test's short runtime type name to a fixed help-context string; a null
        /// test or an unlisted name gives an empty string. Matching is on the exact name, so a
        /// subclass of a listed type gets no entry of its own.
        /// </summary>
        protected string GetF6TestContextHelpId()
        {
            string sPt = string.Empty;
            if (m_oTest == null) return sPt;

            switch (m_oTest.GetType().Name)
            {
                case "F6tCurrentCharTest":
                    sPt = "500";
                    break;
                case "F6tDifferentialCharTest":
                    sPt = "501";
                    break;
                case "F6tDifferentialTimeTest":
                    sPt = "502";
                    break;
                case "F6tDirectionalTest":
                    sPt = "503";
                    break;
                case "F6tImpedanceCharTest":
                    sPt = "505";
                    break;
                case "F6tImpedanceMTATest":
                    sPt = "506";
                    break;
                case "F6tImpedanceTimeTest":
                    sPt = "507";
                    break;
                case "F6tVoltageCharTest":
                    sPt = "510";
                    break;
                case "F6tFreqCharTest":
                    sPt = "504";
                    break;
                case "F6tVperHzCharTest":
                    sPt = "511";
                    break;
                case "F6tClassicSwingTest":
                    sPt = "508";
                    break;
                case "F6tUserSwingTest":
                    sPt = "509";
                    break;
                default:
                    break;
            }
            return sPt;
        }

        /// <summary>
        /// Builds an IP address from the values of four octet text boxes
        /// </summary>
        /// <param name="o1"></param>
        /// <param name="o2"></param>
        /// <param name="o3"></param>
        /// <param name="o4"></param>
        protected IPAddress MakeIP(Syncfusion.Windows.Forms.Tools.IntegerTextBox o1, Syncfusion.Windows.Forms.Tools.IntegerTextBox o2, Syncfusion.Windows.Forms.Tools.IntegerTextBox o3, Syncfusion.Windows.Forms.Tools.IntegerTextBox o4)
        {
            // The four box texts are joined with dots and handed to IPAddress.Parse, which throws
            // FormatException on text it cannot read; nothing is checked here first.
            return IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}", o1.Text, o2.Text, o3.Text, o4.Text));
        }

        /// <summary>
        /// Fills four octet text boxes with the parts of the given IP address
        /// </summary>
        /// <param name="oIP"></param>
        /// <param name="o1"></param>
        /// <param name="o2"></param>
        /// <param name="o3"></param>
        /// <param name="o4"></param>
        protected void FillIP(IPAddress oIP, Syncfusion.Windows.Forms.Tools.IntegerTextBox o1, Syncfusion.Windows.Forms.Tools.IntegerTextBox o2, Syncfusion.Windows.Forms.Tools.IntegerTextBox o3, Syncfusion.Windows.Forms.Tools.IntegerTextBox o4)
        {
            // Expects the dotted IPv4 form: ToString must give four dot-separated parts, and each
            // part is parsed to an int before being written to its box.
            string[] sVals = oIP.ToString().Split(new char[] { '.' });
            o1.Text = int.Parse(sVals[0]).ToString();
            o2.Text = int.Parse(sVals[1]).ToString();
            o3.Text = int.Parse(sVals[2]).ToString();
            o4.Text = int.Parse(sVals[3]).ToString();

        }

        /// <summary>
        /// Builds a default steady state information and inserts it into the test
        /// </summary>
        /// <param name="ixNewState"></param>
        /// <returns></returns>
        protected PlaybackState InsertNewPlaybackStateAt(int ixNewState)
        {
            // The new state is created empty. It starts one sample after the previous state's end,
            // or at sample 1 when inserted first, and its end is one before its start. For
            // example, after a state ending at 1000 the new state gets start 1001 and end 1000,
            // covering no samples until a resize gives it some.
            PlaybackState ss = new PlaybackState();
            ss.ParentTest = m_oTest;

            if (ixNewState == 0)
                ss.StartSample = 1;
            else
                ss.StartSample = PlaybackTest.StateAt(ixNewState - 1).EndSample + 1;

            ss.EndSample = ss.StartSample - 1;

            // Later states' bounds are not touched; because the new state has zero length, the
            // states stay contiguous without shifting.
            PlaybackTest.InsertStateAt(ixNewState, ss);
            return ss;
        }

        /// <summary>
        /// Removes the specified state from the the test
        /// </summary>
        /// <param name="ixState"></param>
        protected void RemovePlaybackStateAt(int ixState)
        {
            // At least one state must remain, so removing the only state shows a message and
            // returns without change.
            IPlaybackTest oTest = PlaybackTest;
            // make sure there is room to delete
            if (oTest.States.Count == 1)
            {
                MessageBox.Show(F6.LocalizedStrings.SR.OneStateRequired);
                return;
            }

            // The removed state object is kept in c: the user confirms after seeing how often it
            // is referenced, and after removal the same object is passed to RemoveWhereUsed to
            // clear those references. Declining leaves the test untouched.
            State c = oTest.States[ixState];
            if (!ConfirmRemove(oTest.UsageCount(c), oTest.Usage(c, true))) return;

            // After removal a neighbour absorbs the freed samples so the states stay contiguous.
            // Removing the first makes the new first start at sample 1, removing a middle one
            // stretches the previous state up to the next one's start, and removing the last
            // stretches the previous state to the recording's sample count. With states 1-100,
            // 101-200 and 201-300, removing the middle one gives 1-200 and 201-300.
            oTest.RemoveStateAt(ixState);

            // adjust state boundaries
            if (ixState == 0)
                oTest.StateAt(0).StartSample = 1;
            else if (ixState < oTest.States.Count)
                oTest.StateAt(ixState - 1).EndSample = oTest.StateAt(ixState).StartSample - 1;
            else
                oTest.StateAt(ixState - 1).EndSample = oTest.Comtrade.ComtradeHeader.SampleCount;

            // Remove any references to the state
            oTest.RemoveWhereUsed(c);
            NotifyModelChanged(true);
        }

        /// <summary>
        /// Returns a string that includes the channel id. In cases where the source datapoint is used
        /// both as a voltage & current  source and as appropriate units are also appended. 
        /// </summary>
        /// <param name="oChan"></param>
        /// <returns></returns>
        protected string GetCustomChannelPlaybackUnits(AnalogChannel oChan)
        {
            // Checks every source fed by this exact channel object and notes whether any is a
            // voltage source and whether any is a current source. It returns "V" when only voltage
            // sources use it and "A" when only current sources do. When both kinds or none use it,
            // no single unit applies and the result is an empty string.
            bool bIsVoltage = false;
            bool bIsCurrent = false;

            foreach (Source oSource in m_oTest.Sources)
            {
                if (object.ReferenceEquals(oSource.WaveformProvider, oChan))
                {
                    bIsVoltage |= oSource.IsVoltageSource;
                    bIsCurrent |= oSource.IsAnyCurrentSource;
                }
            }

            if (bIsVoltage != bIsCurrent)
            {
                if (!bIsVoltage)
                    return "A";

                return "V";
            }

            return string.Empty;
        }

        /// <summary>
        /// Construct a csv List of source IDs associated with the given signal
        /// </summary>
        /// <param name="oSignal"></param>
        /// <returns></returns>
        protected string GetSourcesList(SignalChannel oSignal)
        {
            // Joins, with ", ", the channel IDs of every source whose waveform provider is this
            // exact signal object, in source order; two such sources with IDs X and Y give "X, Y",
            // and no match gives an empty string.
            string s = string.Empty;
            foreach (Source oSource in m_oTest.Sources)
            {
                if (object.ReferenceEquals(oSource.WaveformProvider, oSignal))
                {
                    if (s.Length > 0)
                        s += ", ";
                    s += oSource.ChannelID;
                }
            }
            return s;
        }

        /// <summary>
        /// convert a sample into units of time
        /// </summary>
        /// <param name="icSamples"></param>
        /// <returns></returns>
        protected string TimeStringFromSamples(int icSamples)
        {
            // Samples become milliseconds first: 480 samples at a maximum rate of 4800 per second
            // give 100. Cycles then multiply by nominal frequency over 1000, so 100 ms at 60 Hz is
            // 6 cycles. Seconds divide by 1000, giving 0.1, and any other unit keeps the
            // millisecond value. The session format string then adds the units symbol.
            double dTime = icSamples * 1000.0 / PlaybackTest.Comtrade.ComtradeHeader.MaxSampleRate;
            switch (SessionPreferences.UnitsTime)
            {
                case Infrastructure.EDisplayUnitsTime.Cycles:
                    dTime *= m_oTest.RelayNominalFrequency / 1000.0;
                    break;
                case Infrastructure.EDisplayUnitsTime.Seconds:
                    dTime /= 1000;
                    break;
            }
            return string.Format(SessionPreferences.FormatStringTime, dTime, SessionPreferences.CurrentTimeUnitsSymbol());
        }

        /// <summary>
        /// Fills the two cells to the left of ixColumn. The cell two columns left gets an image:
        /// none for Undefined, 0 for Contact and 1 for any other input type. The cell just left
        /// gets the type's short localized name.
        /// </summary>
        public static void DisplayWiredInputType(StyledGrid oGrid, int ixRow, int ixColumn, EWiredInput eType)
        {
            switch (eType)
            {
                case EWiredInput.Undefined:
                    oGrid.SetImageIndex(ixRow, ixColumn - 2, -1);
                    break;
                case EWiredInput.Contact:
                    oGrid.SetImageIndex(ixRow, ixColumn - 2, 0);
                    break;
                default:
                    oGrid.SetImageIndex(ixRow, ixColumn - 2, 1);
                    break;
            }
            oGrid.SetCellValue(ixRow, ixColumn - 1, F6Shared.Localizer.EnumString(typeof(EWiredInput), eType, "SHORT"));
        }

        /// <summary>
        /// handle the rotating of phases 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnRotatePhases_Click(object sender, EventArgs e)
        {
            // Rotation runs only when the test allows it; otherwise nothing changes and no
            // model-changed notice is sent.
            if (m_oTest.CanPhaseRotate)
            {
                m_oTest.RotatePhases();
                NotifyModelChanged(true);
            }
        }

        /// <summary>
        /// handle the menu for setting a next state event
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="e"></param>
        void nextStateMenu_click(object oSender, EventArgs e)
        {
            // Uses m_oCurrentState, which ShowNextStateMenu sets just before showing this menu, so
            // the menu must come from there. Only the first transition is changed, and the extra
            // top option carries a null tag, so choosing it clears the next state. The
            // model-changed notice goes out even when the sender is not a BarItem.
            BarItem oItem = oSender as BarItem;
            if (oItem != null)
            {
                m_oCurrentState.Transitions[0].NextState = oItem.Tag as State;
            }
            NotifyModelChanged(true);
        }

        /// <summary>
        /// returns how many samples are added(negative values are removed)
        /// </summary>
        /// <param name="ixState"></param>
        /// <param name="oLocation"></param>
        /// <returns></returns>
        protected int HandleResizeStateAction(int ixState, Point oLocation)
        {
            // Returns the recording's total sample count after the dialog, not the delta. The
            // count is unchanged when the dialog is cancelled or reports zero samples, and
            // declining the removal prompt returns 0 without resizing.
            IPlaybackTest oTest = (IPlaybackTest)m_oTest;
            // Bring up the resize dialog here...
            ResizeStateDialog oDialog = new ResizeStateDialog(oTest, (double)oTest.Comtrade.ComtradeHeader.MaxSampleRate, ixState, oLocation);

            DialogResult eDlgResult = oDialog.ShowDialog(TopLevelControl);
            oDialog.Dispose();

            // The dialog's count is read as a size. When the dialog asks to remove samples the
            // count is negated, so ResizeRegion receives a signed delta; removing 50 samples
            // passes -50.
            int icSamples = oDialog.SampleCount;
            if (eDlgResult != DialogResult.Cancel && icSamples != 0)
            {
                // Removal asks for confirmation only when oTest.Comtrade.Count is above zero,
                // since cutting then destroys existing waveform data.
                if (!oDialog.AddSamples)
                {
                    // Prompt the user to verify this action since it will destroy existing waveform data...
                    if (oTest.Comtrade.Count > 0 && MessageBox.Show(Dispatcher.MainForm, F6.LocalizedStrings.SR.ResizeStateDlg_Confirm, CysaRo.LocalizedStrings.SR.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return 0;
                    icSamples *= -1;
                }

                // The state the dialog reports, which may differ from ixState, is the one resized.
                ResizeRegion(oTest, oDialog.TargetStateIndex, icSamples, oDialog.AdjustAtEnd);
            }
            return oTest.Comtrade.ComtradeHeader.SampleCount;
        }

        private void ResizeRegion(IPlaybackTest oTest, int ixTargetState, int icDeltaSamples, bool bAdjustAtEnd)
        {
            // A negative delta is first clamped to the state's length, so a state can shrink to
            // empty but not past it: for a state spanning 101-200, start minus end minus 1 is
            // -100, so a request of -150 becomes -100.
            PlaybackState oState = oTest.StateAt(ixTargetState);

            // limit the size depending on add/remove
            if (icDeltaSamples < oState.StartSample - oState.EndSample - 1)
                icDeltaSamples = oState.StartSample - oState.EndSample - 1;

            // the " - 1"s in the computations below are handled inside the OpenRange/DeleteRange functions...
            int ixAddIndex = bAdjustAtEnd ? oState.EndSample : oState.StartSample - 1;
            // Growth opens samples after ixAddIndex, at the state's end or just before its start.
            // Shrinking takes the range from the state's end backwards or from its start forwards.
            // With the state 101-200 and delta -10, adjusting at the end passes 190 and 200, and
            // adjusting at the start passes 100 and 110, lower bound first in both cases.
            int ixDeleteStartIndex = bAdjustAtEnd ? oState.EndSample : oState.StartSample - icDeltaSamples - 1;
            int ixDeleteEndIndex = bAdjustAtEnd ? oState.EndSample + icDeltaSamples : oState.StartSample - 1;

            // The same edit is applied to every COMTRADE channel in turn, so all channels gain or
            // lose the same sample range.
            List<ComtradeChannelBase> cChannels = ((IPlaybackTest)m_oTest).Comtrade.Channels;

            int ixCount = cChannels.Count;
            for (int ixChannel = 0; ixChannel < ixCount; ixChannel++)
            {
                // A zero delta also goes through OpenRange, with a count of zero.
                if (icDeltaSamples >= 0) // Adding samples
                    cChannels[ixChannel].OpenRange(ixAddIndex, icDeltaSamples);
                else // Cutting samples or collapsing state (icDeltaSamples == 0)...
                {
                    cChannels[ixChannel].DeleteRange(ixDeleteEndIndex, ixDeleteStartIndex);
                }
            }

            // States are walked from the last back to the target. The target's end and every later
            // state's start and end move by the delta, which keeps the states contiguous. With
            // delta +20 on state 101-200 followed by 201-300, these become 101-220 and 221-320.
            for (int ix = PlaybackTest.States.Count - 1; ix >= ixTargetState; ix--)
            {
                PlaybackState nextState = (PlaybackState)PlaybackTest.States[ix];
                nextState.EndSample += icDeltaSamples;
                if (ix > ixTargetState) nextState.StartSample += icDeltaSamples;
            }

            // The header's total is kept in step with the channel edit; HandleResizeStateAction
            // returns this value.
            oTest.Comtrade.ComtradeHeader.SampleCount += icDeltaSamples;
        }

        /// <summary>
        /// Adjust the state boundaries due to the num of samples added to the overall wavefrom.
        /// </summary>
        protected void AdjustStateBoundaries(int ixSample, int icDelta)
        {
            // ixSample arrives as the index after which samples changed; adding one gives the
            // first affected sample in the states' numbering, which starts at 1.
            ixSample++; // sample # that is actually inserted
            // The foreach casts each state to PlaybackState, so every state of the test must be a
            // playback state.
            foreach (PlaybackState oState in m_oTest.States)
            {
                // Starts after that point move by the delta but, for a removal, never drop below
                // ixSample. Ends at or after ixSample-1 move the same way but never drop below
                // ixSample-1. Inserting 10 after index 99 moves a state at 150-180 to 160-190.
                // Removing 30 there turns a state at 101-120 into 100-99, an empty state.
                if (oState.StartSample > ixSample)
                {
                    if (oState.StartSample + icDelta < ixSample)
                    {
                        oState.StartSample = ixSample;
                    }
                    else
                    {
                        oState.StartSample += icDelta;
                    }
                }
                if (oState.EndSample > ixSample - 1)
                {
                    if (oState.EndSample + icDelta < ixSample - 1)
                    {
                        oState.EndSample = ixSample - 1;
                    }
                    else
                    {
                        oState.EndSample += icDelta;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new menu on each call and shows it at the given cell; the handler receives a
        /// Source, the MULTI_SRC string or a null tag.
        /// </summary>
        protected void ShowSimpleSourceAssignmentMenu(StyledGrid oGrid, int ixRow, int ixCol, ESimpleSourceMenu eType, EventHandler evtHandler, bool bShowMulti, bool bShowNone)
        {
            PopupMenu oMenu = BuildSimpleSourceAssignmentMenu(eType, evtHandler, bShowMulti, bShowNone);
            oGrid.ShowPopupMenu(ixRow, ixCol, oMenu);
        }

        /// <summary>
        /// Returns a popup menu for source assignment
        /// </summary>
        /// <param name="eType">Which menu items to show</param>
        /// <param name="eHandler">Event handler for item clicks</param>
        /// <param name="bShowMulti">Include Multisource menu</param>
        /// <param name="bShowNone">Include none option</param>
        /// <returns></returns>
        PopupMenu BuildSimpleSourceAssignmentMenu(ESimpleSourceMenu eType, EventHandler eHandler, bool bShowMulti, bool bShowNone)
        {
            ParentBarItem oTopParentMenu = new ParentBarItem();

            foreach (Source s in m_oTest.Sources)
            {
                // VoltageOnly keeps voltage sources, CurrentOnly keeps every source that is not a
                // voltage source, and Any keeps all; each item is tagged with its Source.
                if (eType == ESimpleSourceMenu.Any || (s.IsVoltageSource && eType == ESimpleSourceMenu.VoltageOnly)
                    || (!s.IsVoltageSource && eType == ESimpleSourceMenu.CurrentOnly))
                {
                    oTopParentMenu.Items.Add(MenuHelper.CreateItem(s.IDPlusLabel, eHandler, s));
                }
            }

            // The separator index is the count of source items, so it falls between the listed
            // sources and the multi-source and None entries.
            int ixSeparator = oTopParentMenu.Items.Count;

            if (bShowMulti) oTopParentMenu.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.SigGen_MenuMultSource, eHandler, MULTI_SRC));
            if (bShowNone) oTopParentMenu.Items.Add(MenuHelper.CreateItem(F6.LocalizedStrings.SR.MenuItemNone, eHandler, null));

            oTopParentMenu.SeparatorIndices.Add(ixSeparator);

            return new PopupMenu() { ParentBarItem = oTopParentMenu };
        }

        /// <summary>
        /// does all that is needed to assign a channel to a source
        /// </summary>
        /// <param name="oChan"></param>
        /// <param name="oSource"></param>
        /// <param name="bClearExistingUsage">if true, clears existing channel assignments</param>
        protected void AssignChannelToSource(ChannelBase oChan, Source oSource, bool bClearExistingUsage)
        {
            // With bClearExistingUsage the channel is first detached from every source of the
            // test, so afterwards only the given source, if any, references it. A null source with
            // the flag set just unassigns the channel; with the flag off it does nothing.
            if (bClearExistingUsage) RemoveChannelFromSources(oChan);
            if (oSource != null)
            {
                // The channel takes the source's colour settings so both show the same colour; a
                // channel that is not an IWaveformProvider leaves the source with a null provider.
                oSource.WaveformProvider = oChan as IWaveformProvider;
                // make sure color matches
                oChan.DefaultColor = oSource.DefaultColor;
                oChan.CustomColor = oSource.CustomColor;
                oChan.UseCustomColor = oSource.UseCustomColor;
            }
        }

        /// <summary>
        /// Remove the instance of the channel from all Sources
        /// </summary>
        /// <param name="oChan"></param>
        protected void RemoveChannelFromSources(ChannelBase oChan)
        {
            // Matches by reference, so only sources holding this very object are cleared.
            foreach (Source oSource in m_oTest.Sources)
            {
                if (object.ReferenceEquals(oSource.WaveformProvider, oChan)) oSource.WaveformProvider = null;
            }
        }

        /// <summary>
        /// Builds the Units menu. This is used for both for customizing scaling factor and declaring playback
        /// channel units
        /// </summary>
        /// <param name="evtHandler"></param>
        /// <returns></returns>
        protected PopupMenu BuildUnitsMenu(EventHandler evtHandler)
        {
            // Produces a single Units submenu of eight items whose tags are EUnits values,
            // voltages first and then currents; separator index 4 falls between the two groups.
            // The labels are fixed text, not localized.
            ParentBarItem oParentItem = new ParentBarItem();
            ParentBarItem oCaption = MenuHelper.CreateParentItem("Units");

            oCaption.Items.Add(MenuHelper.CreateItem("V", evtHandler, EUnits.V));
            oCaption.Items.Add(MenuHelper.CreateItem("mV", evtHandler, EUnits.milliV));
            oCaption.Items.Add(MenuHelper.CreateItem("KV", evtHandler, EUnits.kV));
            oCaption.Items.Add(MenuHelper.CreateItem("MV", evtHandler, EUnits.MV));

            oCaption.Items.Add(MenuHelper.CreateItem("A", evtHandler, EUnits.A));
            oCaption.Items.Add(MenuHelper.CreateItem("mA", evtHandler, EUnits.milliA));
            oCaption.Items.Add(MenuHelper.CreateItem("KA", evtHandler, EUnits.kA));
            oCaption.Items.Add(MenuHelper.CreateItem("MA", evtHandler, EUnits.MA));

            oCaption.SeparatorIndices.Add(4);
            PopupMenu oPopupUnitsMenu = new PopupMenu();
            oParentItem.Items.Add(oCaption);
            oPopupUnitsMenu.ParentBarItem = oParentItem;

            return oPopupUnitsMenu;
        }

        protected PopupMenu BuildPlaybackChannelsMenu(IPlaybackTest oTest, EventHandler evtItemClick)
        {
            // Each channel kind gets its own submenu whose item tags are the channel objects
            // themselves; voltage and current labels show their phase in parentheses.
            // Generated-signal labels are read by index from SignalGenerator.GeneratedSignals
            // while the items carry the array from GetGeneratedSignals, so the two must list
            // signals in the same order.
            AnalogChannel[] cVoltages = oTest.Comtrade.GetVoltageChannels(true);
            AnalogChannel[] cCurrents = oTest.Comtrade.GetCurrentChannels(true);
            DigitalChannel[] cDigitals = oTest.Comtrade.GetDigitalChannels(true);
            GeneratedSignal[] cGeneratedSignals = oTest.SignalGenerator.GetGeneratedSignals();
            SwingChannel[] cSwingSignals = oTest.SignalGenerator.SwingChannels.ToArray();

            string[] vId = new string[cVoltages.Length];
            string[] cId = new string[cCurrents.Length];
            string[] dId = new string[cDigitals.Length];
            string[] gId = new string[cGeneratedSignals.Length];
            string[] sId = new string[cSwingSignals.Length];

            for (int ix = 0; ix < vId.Length; ix++) vId[ix] = $"{cVoltages[ix].Label} ({cVoltages[ix].ChannelPhase})";
            for (int ix = 0; ix < cId.Length; ix++) cId[ix] = $"{cCurrents[ix].Label} ({cCurrents[ix].ChannelPhase})";
            for (int ix = 0; ix < dId.Length; ix++) dId[ix] = cDigitals[ix].Label;
            for (int ix = 0; ix < gId.Length; ix++) gId[ix] = oTest.SignalGenerator.GeneratedSignals[ix].IDPlusLabel;
            for (int ix = 0; ix < sId.Length; ix++) sId[ix] = oTest.SignalGenerator.SwingChannels[ix].IDPlusLabel;

            ParentBarItem miVoltages = MenuHelper.CreateParentItem(F6.LocalizedStrings.SR.MenuAnalogVoltageChannelName);
            ParentBarItem miCurrents = MenuHelper.CreateParentItem(F6.LocalizedStrings.SR.MenuAnalogCurrentChannelName);
            ParentBarItem miDigitals = MenuHelper.CreateParentItem(F6.LocalizedStrings.SR.MenuDigitalChannelName);
            ParentBarItem miGSignals = MenuHelper.CreateParentItem(F6.LocalizedStrings.SR.MenuGeneratedSignalName);
            ParentBarItem miSSignals = MenuHelper.CreateParentItem(F6.LocalizedStrings.SR.MenuSwingSignalName);
            MenuHelper.AddItems(miVoltages, vId, cVoltages, evtItemClick, false);
            MenuHelper.AddItems(miCurrents, cId, cCurrents, evtItemClick, false);
            MenuHelper.AddItems(miDigitals, dId, cDigitals, evtItemClick, false);
            MenuHelper.AddItems(miGSignals, gId, cGeneratedSignals, evtItemClick, false);
            MenuHelper.AddItems(miSSignals, sId, cSwingSignals, evtItemClick, false);

            // voltages, currents, digitals, generated signals, swing signals
            // add the none item

            ParentBarItem miParent = new ParentBarItem();
            // Top-level order is voltages, currents, digitals, generated signals, swing signals,
            // then None. Separators at 3 and 5 set the recorded channels apart from the
            // signal-generator ones and set None off at the end. The None item is built without a
            // tag, so the handler must treat a missing tag as no channel.
            miParent.Items.Add(miVoltages);
            miParent.Items.Add(miCurrents);
            miParent.Items.Add(miDigitals);
            miParent.Items.Add(miGSignals);
            miParent.Items.Add(miSSignals);
            miParent.Items.Add(new BarItem(F6.LocalizedStrings.SR.MenuItemNone, evtItemClick));
            miParent.SeparatorIndices.Add(3);
            miParent.SeparatorIndices.Add(5);
            return new PopupMenu() { ParentBarItem = miParent };
        }

        /// <summary>
        /// Return a lit of formula errors for tests plan that uses dependency override
        /// </summary>
        /// <param name="oRelay"></param>
        /// <param name="oTestPlan"></param>
        /// <param name="oTest"></param>
        /// <returns></returns>
        protected List<FormulaErrorInfo> GetAllFormulaErrorsInTest(Relay oRelay, ProtectionSuiteTestPlan oTestPlan, TestBase oTest)
        {
            // Collects relay errors first, then plan errors, then this one test's errors, each
            // labelled with its owner's name or label so the list shows where every formula lives.
            List<FormulaErrorInfo> cInfos = new List<FormulaErrorInfo>();
            AddFormulaErrorsInRelay(cInfos, oRelay);
            AddAllFormulaErrorsInTestPlan(cInfos, oTestPlan);
            AddAllFromulaErrorsInTest(cInfos, oTest);
            return cInfos;
        }

        protected List<FormulaErrorInfo> GetAllFormulaErrorsInTestPlan(Relay oRelay, ProtectionSuiteTestPlan oTestPlan)
        {
            List<FormulaErrorInfo> cInfos = new List<FormulaErrorInfo>();
            // Same order as for a single test, followed by every test of the plan in plan order.
            AddFormulaErrorsInRelay(cInfos, oRelay);
            // a relay opened with no plan open has only its own errors
            if (oTestPlan == null) return cInfos;
            AddAllFormulaErrorsInTestPlan(cInfos, oTestPlan);
            
            foreach (TestBase t in oTestPlan.Tests)
            {
                AddAllFromulaErrorsInTest(cInfos, t);
            }
            return cInfos;
        }

        /// <summary>
        /// add formula errors contained on the context for the model constants
        /// </summary>
        private void AddFormulaErrorsInRelay(List<FormulaErrorInfo> cInfos, Relay oRelay)
        {
            // The relay's own context is queried with true and each function context with false;
            // errors from a function are labelled with the function's label instead of the relay
            // name.
            AddFormulaErrors(cInfos, oRelay.FormulaContext.GetFormulaErrors(true), oRelay.Name);
            foreach (RelayFunctionBase oFunction in oRelay.Functions)
            {
                foreach (FormulaContext oContext in oFunction.FormulaContexts)
                {
                    AddFormulaErrors(cInfos, oContext.GetFormulaErrors(false), oFunction.Label);
                }
            }
        }

        private void AddAllFormulaErrorsInTestPlan(List<FormulaErrorInfo> cInfos, ProtectionSuiteTestPlan oTestPlan)
        {
            // Only the plan's own formula context is read; its tests are handled separately by the
            // callers.
            AddFormulaErrors(cInfos, oTestPlan.FormulaContext.GetFormulaErrors(false), oTestPlan.Label);
        }

        /// <summary>
        /// adds formula contexts attached to the test plan
        /// </summary>
        private void AddAllFromulaErrorsInTest(List<FormulaErrorInfo> cInfos, TestBase oTest)
        {
            // Besides the test's own context, a GenericResponseTest adds each of its multiple test
            // points. A null point list is skipped, and every point's errors carry the test's
            // label so they group under it.
            AddFormulaErrors(cInfos, oTest.TestFormulaContext.GetFormulaErrors(false), oTest.Label);
            if (oTest is GenericResponseTest)
            {
                IEnumerable<TestPoint> cTestPoints = ((GenericResponseTest)oTest).ResponseTest.MultipleTestPoints;
                if (cTestPoints != null)
                {
                    foreach (TestPoint oPoint in cTestPoints)
                    {
                        AddFormulaErrors(cInfos, oPoint.FormulaContext.GetFormulaErrors(false), oTest.Label);
                    }
                }
            }
        }

        private void AddFormulaErrors(List<FormulaErrorInfo> cInfos, List<FormulaHolderBase> cErrors, string sContext)
        {
            // Wraps each holder with the context label, keeping the order of cErrors.
            foreach (FormulaHolderBase oHolder in cErrors) cInfos.Add(new FormulaErrorInfo(oHolder, sContext));
        }

        /// <summary>
        /// Compares all channels in the given template and active tests and returns
        /// the (first) one that matches the given ID. The testbase channel needs to be excluded as it
        /// should have already been replaced by the one with a new ID.
        /// </summary>
        /// <param name="cChannels"></param>
        /// <param name="oChan"></param>
        /// <param name="sNewID"></param>
        /// <returns></returns>
        protected InstrumentChannelBase FindSwappedChannel(IEnumerable<InstrumentChannelBase> cChannels, InstrumentChannelBase oChan, string sNewID)
        {
            // Leaves oChan out so a renamed channel does not find itself under its new ID; null
            // means no other channel holds sNewID.
            return m_oTest.FindInstrumentChannelExclude(cChannels, sNewID, oChan);
        }

        /// <summary>
        /// Handle logic output renaming
        /// Return TRUE If swapping occurred
        /// </summary>
        /// <param name="oChan"></param>
        /// <param name="sOldID"></param>
        protected bool HandleChannelRenamed(IEnumerable<InstrumentChannelBase> cChannels, InstrumentChannelBase oChan, string sOldID, string sNewID,
            bool bUpdateChannelID, bool bCheckForSwap)
        {
            // Returns true when a label changed or another channel was swapped; ChannelIdCleanup
            // passes this to NotifyModelChanged. A label that equalled the old ID follows the ID,
            // so default-named channels keep matching their ID.
            bool bRes = false;
            if (bUpdateChannelID) oChan.ChannelID = sNewID;
            if (oChan.Label == sOldID)
            {
                oChan.Label = sNewID;
                bRes = true;
            }
            // On a change of ID, a channel without a label takes the new ID as its label.
            if (sOldID != sNewID && string.IsNullOrEmpty(oChan.Label))
            {
                oChan.Label = sNewID;
                bRes = true;
            }

            // An ID starting with GN marks the channel as a contact input; the cast expects such
            // IDs only on WiredInput channels.
            if (sNewID.StartsWith("GN")) ((WiredInput)oChan).InputType = EWiredInput.Contact;

            if (bCheckForSwap)
            {
                // When another channel already holds the new ID, the two trade places. The other
                // channel is renamed from the new ID back to the old one, with its ID updated and
                // no further swap check, so the recursion stops after one level. Renaming A to B
                // while B exists leaves this channel as B and the other as A, each label following
                // when it matched the ID.
                InstrumentChannelBase oSwappedChan = FindSwappedChannel(cChannels, oChan, sNewID);
                if (oSwappedChan != null)
                {
                    bRes = true;
                    HandleChannelRenamed(cChannels, oSwappedChan, sNewID, sOldID, true, false);
                }
            }

            return bRes;
        }

        protected void SetupAmplitude(BoundGrid oGrid, int ixRow, int ixCol, ICellChangeListener oListener, SourceStateInfo oDataSource, Source oSrc, double dRange = -1.0)
        {
            // Delegates with a null tag, so the listener gets no extra value with its changes.
            SetupAmplitude(oGrid, ixRow, ixCol, oListener, null, oDataSource, oSrc, dRange);
        }

        /// <summary>
        /// The same with a tag the listener gets back with each change (027's response test
        /// states give the source index).
        /// </summary>
        protected void SetupAmplitude(BoundGrid oGrid, int ixRow, int ixCol, ICellChangeListener oListener, object oTag, SourceStateInfo oDataSource, Source oSrc, double dRange)
        {
            // Binds the Amplitude member in the session's primary/secondary display mode,
            // formatted by FormatString. It then validates against the largest range the test
            // allows for this source.
            Infrastructure.EDisplayUnitsPriSec ePriSec = TestPlanBase.SessionF6Preferences.PriSecMode;
            oGrid.SetFormulaPriSecBinding(ixRow, ixCol, oListener, oTag, oDataSource, "Amplitude", ePriSec, false, FormatString(oSrc, dRange, false));
            SetAmplitudeValidation(oGrid, ixRow, ixCol, oSrc.ForceDCSource, oDataSource.Amplitude, oSrc.ParentTest.MaxAllowableRange(oSrc), false, ePriSec);
        }

        /// <summary>
        /// The amplitude of a state held as a plain value (a TransWin state's source values), with
        /// the source's amplitude limits.
        /// </summary>
        protected void SetupAmplitude(BoundGrid oGrid, int ixRow, int ixCol, ICellChangeListener oListener, object oTag, object oDataSource, Source oSrc)
        {
            // Plain decimal binding without primary/secondary handling. The validation matches
            // SetAmplitudeValidation: no limit when the maximum is zero, -max to +max for a forced
            // DC source and 0 to max otherwise.
            oGrid.SetDecimalBinding(ixRow, ixCol, oListener, oTag, oDataSource, "Amplitude", FormatString(oSrc, -1.0, false));
            double dMaxAmplitude = oSrc.ParentTest.MaxAllowableRange(oSrc);
            if (dMaxAmplitude == 0)
                oGrid.ResetValidation(ixRow, ixCol);
            else if (oSrc.ForceDCSource)
                oGrid.SetMinMaxValidation(ixRow, ixCol, CysaRo.LocalizedStrings.SR.DCAmplitude, string.Empty, -dMaxAmplitude, dMaxAmplitude);
            else
                oGrid.SetMinMaxValidation(ixRow, ixCol, CysaRo.LocalizedStrings.SR.ACAmplitude, string.Empty, 0.0, dMaxAmplitude);
        }

        protected void SetAmplitudeValidation(BoundGrid oGrid, int ixRow, int ixCol, bool bIsDC, FormulaHolderPriSec oHolder, double dMaxAmplitude, bool bIsAction, Infrastructure.EDisplayUnitsPriSec eUnits)
        {
            // Actions and sources with a zero maximum get no range check at all. Otherwise a DC
            // source may go negative: with a maximum of 30, DC accepts -30 to 30 and AC accepts 0
            // to 30, checked in the given pri/sec units through the holder.
            if (bIsAction || dMaxAmplitude == 0)
            {
                oGrid.ResetValidation(ixRow, ixCol);
                return;
            }

            if (bIsDC)
                oGrid.SetPriSecMinMaxValidation(ixRow, ixCol, CysaRo.LocalizedStrings.SR.DCAmplitude, -dMaxAmplitude, dMaxAmplitude, oHolder, eUnits);
            else
                oGrid.SetPriSecMinMaxValidation(ixRow, ixCol, CysaRo.LocalizedStrings.SR.ACAmplitude, 0.0, dMaxAmplitude, oHolder, eUnits);
        }

        protected string FormatString(Source oSrc, double dRange, bool bIsVaryingAction)
        {
            // A varying action gets a plain format. Otherwise a positive dRange picks fixed
            // decimals by size: four below 1, three below 10 and two above. Without a range the
            // source kind decides. The suffix is A for any current source and V otherwise. For
            // example, dRange 5 on a voltage source gives "0.000 V", and dRange -1 on a voltage
            // source that is neither SV nor low-level gives "0.0# V".
            if (bIsVaryingAction)
                return "0.####";

            return (dRange > 0.0 ?
            (dRange < 1.0 ? "0.0000" :
                (dRange < 10.0 ? "0.000" : "0.00"))
                : oSrc.IsSVSource ? "0.0#####" : oSrc.IsLowLevelCurrent(Test.Configuration) ? "0.0000" : oSrc.IsVoltageSource ? "0.0#" : "0.00##")
                + (oSrc.IsAnyCurrentSource ? " A" : " V");
        }

        protected void SetupFrequency(BoundGrid oGrid, int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, string sMemberName, Source oSrc)
        {
            // A forced DC source shows the DC symbol in a read-only cell with no range check, and
            // no binding is made.
            if (oSrc.ForceDCSource)
            {
                oGrid.SetCellValue(ixRow, ixColumn, CysaRo.LocalizedStrings.SR.DC_SYMB);
                oGrid.ResetValidation(ixRow, ixColumn);
                oGrid.SetCellReadOnly(ixRow, ixColumn, true);
                return;
            }
            // A cell left holding text, such as the DC symbol from an earlier DC setting, is reset
            // to 0.0 before the decimal binding is applied.
            if (oGrid[ixRow, ixColumn].CellValue is string) oGrid.SetCellValue(ixRow, ixColumn, 0.0);
            oGrid.SetDecimalBinding(ixRow, ixColumn, oListener, oTag, oDataSource, sMemberName, "0.000 " + UnitsConverterBase.EscapedFormatString("Hz"));
            // Accepts 0.001 to 2200 Hz, so zero is rejected.
            oGrid.SetMinMaxValidation(ixRow, ixColumn, F6.LocalizedStrings.SR.SSGrid_Frequency, string.Empty, 0.001, 2200.0);
            oGrid.SetCellReadOnly(ixRow, ixColumn, false);
        }

        protected void SetupPhase(BoundGrid oGrid, int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, object oDataSource, Source oSrc)
        {
            // A DC source has no phase, so the cell is blanked and locked and no binding is made.
            if (oSrc.ForceDCSource)
            {
                oGrid.SetCellValue(ixRow, ixColumn, string.Empty);
                oGrid.SetCellReadOnly(ixRow, ixColumn, true);
                return;
            }
            oGrid.SetDecimalBinding(ixRow, ixColumn, oListener, oTag, oDataSource, "Phase", "0.0°");
            oGrid.SetCellReadOnly(ixRow, ixColumn, false);
        }

        #region Validation

        protected void ValidateStateTransitionDelay(GridCurrentCell oCC, string sPropName, CancelEventArgs e)
        {
            // Accepts zero or any value of at least MinimumStateDuration, in the current time
            // units; text that does not parse with the current culture is rejected too. With a
            // minimum of 2, entries 0 and 2.5 pass, while 1 and "abc" show a message and cancel
            // the edit.
            double dVal = 0.0;
            if (!double.TryParse(oCC.Renderer.ControlText, out dVal) || (dVal != 0 && dVal < MinimumStateDuration))
            {
                string sUnits = SessionPreferences.CurrentTimeUnitsSymbol();
                MessageBox.Show(this, CysaRo.LocalizedStrings.SR.MinErrorMessageOr(sPropName, MinimumStateDuration, sUnits, 0.0));
                e.Cancel = true;
            }
        }

        protected void SetupDurationValidation(BoundGrid oGrid, int ixRow, int ixColumn, string sText)
        {
            // The range runs from MinimumStateDuration to MaximumStateDuration, both in the
            // session's current time units, and the message shows that units symbol.
            string sUnits = SessionPreferences.CurrentTimeUnitsSymbol();
            oGrid.SetMinMaxValidation(ixRow, ixColumn, sText, sUnits, MinimumStateDuration, MaximumStateDuration);
        }
        #endregion

        private void ChannelIdCleanup(string sOldValue, string sNewValue, object oDataSource, bool bIsOutput, UndoRedoAction.EUndoRedoAction eAction)
        {
            // Called by ChannelIdGridAction. The channel list is the test's default wired outputs
            // or its wired inputs, so swaps are sought only among channels of the same kind. Undo
            // replays the rename from new to old and redo from old to new. bUpdateChannelID is
            // false, so only labels and any swapped partner change here. The initial act changes
            // nothing and sends a notice without a full resync.
            bool bSwapped = false;
            InstrumentChannelBase oChannel = oDataSource as InstrumentChannelBase;

            IEnumerable<InstrumentChannelBase> cChannels;
            if (bIsOutput) cChannels = m_oTest.DefaultWiredOutputs;
            else cChannels = m_oTest.WiredInputs;

            if (eAction == UndoRedoAction.EUndoRedoAction.Undo)
            {
                bSwapped = HandleChannelRenamed(cChannels, oChannel, sNewValue, sOldValue, false, true);
            }
            else if (eAction == UndoRedoAction.EUndoRedoAction.Redo)
            {
                bSwapped = HandleChannelRenamed(cChannels, oChannel, sOldValue, sNewValue, false, true);
            }
            NotifyModelChanged(bSwapped);
        }

        /// <summary>
        /// Empty here; derived panels override it to act on a rename item whose Tag holds the
        /// chosen ID string, including GOOSE IDs set by BasicRenameGooseItemClick.
        /// </summary>
        protected virtual void logicOutputRenameMenu_Click(object oSender, EventArgs e)
        {
        }

        protected virtual void logicInputRenameMenu_Click(object oSender, EventArgs e)
        {
        }

        private void BasicBuildChannelMenu(bool bIsInput)
        {
            EventHandler eHandler;

            // The handlers are the virtual rename methods, so a derived panel's override receives
            // the clicks.
            if (bIsInput)
                eHandler = new EventHandler(logicInputRenameMenu_Click);
            else
                eHandler = new EventHandler(logicOutputRenameMenu_Click);

            // Items are prefix plus 1 to 16, LN for inputs and LP for outputs, each tagged with
            // its own ID string. The last item opens a prompt for a GOOSE channel and has no tag
            // until that prompt sets one.
            string prefix = bIsInput ? "LN" : "LP";

            ParentBarItem pItem = MenuHelper.CreateParentItem(string.Empty);

            for (int ix = 1; ix <= 16; ix++)
            {
                string s = prefix + ix;
                MenuHelper.AddItem(pItem, s, eHandler, s);
            }

            if(bIsInput)
            {
                MenuHelper.AddItem(pItem, F6.LocalizedStrings.SR.GooseInputMenu + "...", new EventHandler(RenameGooseInputMenu_Click), null);
            }
            else
            {
                MenuHelper.AddItem(pItem, F6.LocalizedStrings.SR.GooseOutputMenu + "...", new EventHandler(RenameGooseOutputMenu_Click), null);
            }

            // The menu is stored in the matching field, so the getters build it only once.
            PopupMenu oPopupMenu = new PopupMenu();
            if (bIsInput)
                m_oInputsMenu = oPopupMenu;
            else
                m_oOutputsMenu = oPopupMenu;
            oPopupMenu.ParentBarItem = pItem;
        }

        private void RenameGooseOutputMenu_Click(object oSender, EventArgs e)
        {
            BasicRenameGooseItemClick(false, (BarItem)oSender);
        }

        private void RenameGooseInputMenu_Click(object oSender, EventArgs e)
        {
            BasicRenameGooseItemClick(true, (BarItem)oSender);
        }

        private void BasicRenameGooseItemClick(bool bIsInput, BarItem oBarItem)
        {
            int iResult;
            string sChannelID = string.Empty;
            string sChannelNum = string.Empty;
            int iPosX = -1, iPosY = -1;

            // Finds the grid the rename menu was shown over and places the prompt just right of
            // its current cell; when that is not a GridControl the position stays -1, -1.
            PopupMenu popupMenu = bIsInput ? m_oInputsMenu : m_oOutputsMenu;

            var ctrl = popupMenu.GetPopupParentControl() as GridControl;
            if (ctrl != null)
            {
                GridCurrentCell currentCell = ctrl.CurrentCell;

                Rectangle cellRect = ctrl.RangeInfoToRectangle(GridRangeInfo.Cell(currentCell.RowIndex, currentCell.ColIndex));
                Point cellPoint = ctrl.PointToScreen(cellRect.Location);

                iPosX = cellPoint.X + cellRect.Width;
                iPosY = cellPoint.Y;
            }

            // Prompts again until the answer is empty, which returns without change, or is a whole
            // number from 1 to 1024. A bad entry plays the asterisk sound and shows the same text
            // again for correction.
            while (true)
            {
                string sCaption = bIsInput ? F6.LocalizedStrings.SR.GooseInputMenu : F6.LocalizedStrings.SR.GooseOutputMenu;

                sChannelNum = Microsoft.VisualBasic.Interaction.InputBox(F6.LocalizedStrings.SR.GooseChannelPrompt(sCaption, bIsInput ? "GN" : "GP"), sCaption, sChannelNum, iPosX, iPosY);

                if (sChannelNum.Length == 0) return;
                 
                if (int.TryParse(sChannelNum, out iResult) && iResult > 0 && iResult < 1025)
                {
                    // The number is rewritten from its parsed value, so 007 becomes 7 and the ID
                    // GN7 or GP7. That ID goes into the menu item's tag, and the normal rename
                    // handler runs as if a fixed item had been clicked.
                    sChannelNum = iResult.ToString();

                    oBarItem.Tag = sChannelID = (bIsInput ? "GN" : "GP") + sChannelNum;

                    if (bIsInput)
                        logicInputRenameMenu_Click(oBarItem, null);
                    else
                        logicOutputRenameMenu_Click(oBarItem, null);
                    return;
                }
                else
                {
                    System.Media.SystemSounds.Asterisk.Play();
                }
            }
        }

        protected List<int> QueryGooseChannelsToAdd(StyledGrid oGrid)
        {
            // Places the prompt right of the grid's current cell and returns null when the answer
            // is blank. Otherwise StringHelper reads the integers and ranges; a null result from
            // it counts as invalid, plays the asterisk sound and asks again with the text kept.
            GridCurrentCell currentCell = oGrid.CurrentCell;

            Rectangle cellRect = oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(currentCell.RowIndex, currentCell.ColIndex));
            Point cellPoint = oGrid.PointToScreen(cellRect.Location);

            int iPosX = cellPoint.X + cellRect.Width;
            int iPosY = cellPoint.Y;

            string sResult = string.Empty;
            while (true)
            {
                sResult = Microsoft.VisualBasic.Interaction.InputBox(F6.LocalizedStrings.SR.GooseChannel_QueryRange, F6.LocalizedStrings.SR.GooseChannel_QueryTitle, sResult, iPosX, iPosY);

                if (string.IsNullOrWhiteSpace(sResult)) return null;

                var cChanNums = StringHelper.ExtractIntegersInRanges(sResult, true);
                if (cChanNums != null)
                    return cChanNums;
                else
                    System.Media.SystemSounds.Asterisk.Play();
            }
        }

        protected void ShowNextStateMenu(BoundGrid oGrid, int ixRow, int ixColumn, int ixState)
        {
            // Records the state whose next state is being set, for nextStateMenu_click to read,
            // then lists every state after a first next-state option whose tag is null.
            m_oCurrentState = m_oTest.States[ixState];
            ShowStatesMenu(oGrid, ixRow, ixColumn, new EventHandler(nextStateMenu_click), F6.LocalizedStrings.SR.MenuItemNextState);
        }

        protected void ShowTriggersMenu(BoundGrid oGrid, int ixRow, int ixColumn, ITriggerHolder oTriggerHolder)
        {
            ShowTriggersMenu(oGrid, ixRow, ixColumn, oTriggerHolder, true);
        }

        protected void ShowTriggersMenu(BoundGrid oGrid, int ixRow, int ixColumn, ITriggerHolder oTriggerHolder, bool bIncludeItemNone)
        {
            // A new menu replaces the stored one on each call, so triggersMenu_click can reach
            // only the latest holder.
            m_oTriggerMenu = new PopupMenu();
            BarItem oItem;
            ParentBarItem oItemTop = new ParentBarItem();

            if (bIncludeItemNone)
                oItemTop.Items.Add(new BarItem(F6.LocalizedStrings.SR.MenuItemNone, new EventHandler(triggersMenu_click)));

            // Items are the optional None entry with a null tag, every wired input tagged with
            // itself, then an add-new entry tagged ADD_INPUT_TAG.
            int icInputs = m_oTest.WiredInputs.Count;
            for (int ix = 0; ix < icInputs; ix++)
            {
                WiredInput oInput = m_oTest.WiredInputs[ix];
                oItem = new BarItem(oInput.IDPlusLabel, new EventHandler(triggersMenu_click));
                oItem.Tag = oInput;
                oItemTop.Items.Add(oItem);
            }

            oItem = new BarItem(F6.LocalizedStrings.SR.MenuItemAddNewWiredInput, new EventHandler(triggersMenu_click));
            oItem.Tag = ADD_INPUT_TAG;
            oItemTop.Items.Add(oItem);

            // the holder whose trigger is being set
            oItemTop.Tag = oTriggerHolder;
            m_oTriggerMenu.ParentBarItem = oItemTop;
            oGrid.ShowPopupMenu(ixRow, ixColumn, m_oTriggerMenu);
        }

        /// <summary>
        /// handle the menu for setting a trigger
        /// </summary>
        /// <param name="oSender"></param>
        /// <param name="e"></param>
        protected virtual void triggersMenu_click(object oSender, EventArgs e)
        {
            BarItem oItem = oSender as BarItem;
            if (oItem == null) return;

            WiredInput oInput;
            // The add-new entry creates a wired input first and uses it as the trigger, while None
            // yields null and clears the trigger. The holder comes from the stored menu's
            // ParentBarItem tag set by ShowTriggersMenu.
            if (oItem.Tag as string == ADD_INPUT_TAG)
                oInput = m_oTest.AddNewWiredInput();
            else
                oInput = oItem.Tag as WiredInput;

            ((ITriggerHolder)m_oTriggerMenu.ParentBarItem.Tag).Trigger = oInput;
            NotifyModelChanged(true);
        }

        protected string GetTriggerEvent(WiredInput oTrigger, ETriggerEvent eEvent)
        {
            // No trigger or an undefined input gives an empty string; otherwise the event's text
            // is localized under a contact or a potential category.
            if (oTrigger == null || oTrigger.InputType == EWiredInput.Undefined) return string.Empty;

            string sCategory = oTrigger.InputType == EWiredInput.Contact ? F6.LocalizedStrings.SR.EWiredInput_Contact : F6.LocalizedStrings.SR.WiredInput_Potential;
            return F6Shared.Localizer.EnumString(typeof(ETriggerEvent), eEvent, sCategory);
        }

        protected void SetupTriggerEventCell(BoundGrid oGrid, int ixRow, int ixColumn, ICellChangeListener oListener, object oTag, WiredInput oTrigger, object oDataSource, EWiredInput eType, bool bIncludePulse)
        {
            bool bHasTrigger = oTrigger != null;
            if (bHasTrigger)
            {
                oGrid.SetBaseStyle(EGridBaseStyle.ImageEnum, GridRangeInfo.Cell(ixRow, ixColumn));

                // The enum category starts from DIGIT and gains a suffix for the two potential
                // input types; contact and other inputs share the plain one.
                string sCategory = "DIGIT";
                if (oTrigger.InputType == EWiredInput.Potential1dot5)
                    sCategory += "_1dot5";
                else if (oTrigger.InputType == EWiredInput.Potential15)
                    sCategory += "_15";

                // Undefined is always hidden; without pulses the two three-step events are hidden
                // as well.
                if (bIncludePulse)
                    oGrid.SetEnumBinding(ixRow, ixColumn, oListener, oTag, oDataSource, "Event", F6Shared.Localizer, typeof(ETriggerEvent), sCategory,
                        new object[] { ETriggerEvent.Undefined });
                else
                    oGrid.SetEnumBinding(ixRow, ixColumn, oListener, oTag, oDataSource, "Event", F6Shared.Localizer, typeof(ETriggerEvent), sCategory,
                        new object[] { ETriggerEvent.Undefined, ETriggerEvent.OffOpen_OnClose_OffOpen, ETriggerEvent.OnClose_OffOpen_OnClose });

                // The icon follows the eType passed in, not oTrigger.InputType: none for
                // Undefined, 0 for Contact and 1 for others.
                switch (eType)
                {
                    case EWiredInput.Undefined:
                        oGrid.SetImageIndex(ixRow, ixColumn, -1);
                        break;
                    case EWiredInput.Contact:
                        oGrid.SetImageIndex(ixRow, ixColumn, 0);
                        break;
                    default:
                        oGrid.SetImageIndex(ixRow, ixColumn, 1);
                        break;
                }
            }
            else
            {
                // Without a trigger the cell is emptied, loses its icon, and is drawn and flagged
                // as disabled.
                oGrid[ixRow, ixColumn].ImageIndex = -1;
                oGrid.SetCellValue(ixRow, ixColumn, null);
                oGrid.SetBaseStyle(ixRow, ixColumn, EGridBaseStyle.Disabled);
            }
            oGrid.SetCellDisabled(ixRow, ixColumn, !bHasTrigger);
        }

        protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
        {
            // Only changes to time units or primary/secondary mode mark the panel for resync,
            // since cell formats and duration limits depend on them; other preference changes are
            // ignored here.
            if (e.Hint == EPreferenceHint.ItemChanged && (e.IsItemEqual(EPreferenceItem.UnitsTime) || e.IsItemEqual(EPreferenceItem.PriSecMode)))
            {
                NeedsResync = true;
            }
        }

        protected double MinimumStateDuration
        {
            get
            {
                // Both limits are raw constants divided by the display factor for the current time
                // unit and the relay's nominal frequency; a factor of 1000 gives a minimum of 2
                // and a maximum of about 2147483.6.
                return 2000.0 / TimeHelper.DisplayTimeUnitsFactor(SessionPreferences.UnitsTime, this.F6Dispatcher.RelayNominalFrequency);
            }
        }

        protected double MaximumStateDuration
        {
            get
            {
                return (double)(int.MaxValue - 1) / TimeHelper.DisplayTimeUnitsFactor(SessionPreferences.UnitsTime, this.F6Dispatcher.RelayNominalFrequency);
            }
        }

        protected bool IsSourceUnderFaultModelControl(FaultCalculation oFaultCalculation, int ixSource)
        {
            // A null fault calculation means no source is under its control.
            if (oFaultCalculation == null)
                return false;

            return oFaultCalculation.IsControlled(ixSource);
        }

        protected void SetupDCCheckboxBinding(BoundGrid oGrid, int ixRow, int ixCol, ICellChangeListener oListener, int ixSrc, Source oSrc, bool bIsFaultControl, TestBase oTest)
        {
            // When the source is fault-controlled or, in a generic response test, has a varying
            // frequency or phase, DC is switched off in the model. The checkbox is also disabled,
            // so it cannot be turned back on. The binding's tag is the source index.
            bool bIsVarying = false;
            if (oTest is GenericResponseTest)
            {
                ResponseTestBase oRT = ((GenericResponseTest)oTest).ResponseTest;
                bIsVarying = oRT.IsFrequencyVaryingSource(ixSrc) || oRT.IsPhaseVaryingSource(ixSrc);
            }

            if (bIsFaultControl || bIsVarying)
                oSrc.ForceDCSource = false;

            oGrid.SetCheckBoxBinding(ixRow, ixCol, oListener, ixSrc, oSrc, "ForceDCSource");
            oGrid.SetCellDisabled(ixRow, ixCol, bIsVarying || bIsFaultControl);
        }

        protected void ShowStatesMenu(BoundGrid oGrid, int ixRow, int ixCol, EventHandler oHandler, string sExtraOption)
        {
            ParentBarItem oItemTop = new ParentBarItem();

            // A non-null sExtraOption adds a first item with a null tag; each state follows,
            // tagged with itself and labelled by its description.
            if (sExtraOption != null)
                oItemTop.Items.Add(MenuHelper.CreateItem(sExtraOption, oHandler, null));

            foreach (State oState in m_oTest.States)
            {
                oItemTop.Items.Add(MenuHelper.CreateItem(oState.Description, oHandler, oState));

            }
            PopupMenu oMenu = new PopupMenu();
            oMenu.ParentBarItem = oItemTop;
            oGrid.ShowPopupMenu(ixRow, ixCol, oMenu);
        }

        protected void ShowGRTStatesMenu(BoundGrid oGrid, int ixRow, int ixCol, EventHandler oHandler, EnumLocalizer oLocalizer)
        {
            ParentBarItem oItemTop = new ParentBarItem();

            // Lists every EResponseTestState value in declaration order, each tagged with its enum
            // value.
            foreach (EResponseTestState eState in Enum.GetValues(typeof(EResponseTestState)))
            {
                oItemTop.Items.Add(MenuHelper.CreateItem(oLocalizer.EnumString(typeof(EResponseTestState), eState), oHandler, eState));
            }

            PopupMenu oMenu = new PopupMenu();
            oMenu.ParentBarItem = oItemTop;
            oGrid.ShowPopupMenu(ixRow, ixCol, oMenu);
        }

        #region Nested Classes

        protected class LabelGridAction : GridCellChangeAction
        {
            public LabelGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
            }

            public override string Description
            {
                get { return F6.LocalizedStrings.SR.F6LeafPanel_LabelChg; }
            }

            public override void Act(EUndoRedoAction eAction)
            {
                base.Act(eAction);
                // After undo or redo, a change on row 2 also refreshes that cell's tooltip from
                // its new text; the initial act leaves the tooltip alone.
                if (eAction != EUndoRedoAction.Initial)
                {
                    if (m_ixRow == 2) m_oGrid.SetCellTipText(m_ixRow, m_ixCol, m_oGrid[m_ixRow, m_ixCol].CellValue as string);
                }
            }
        }

        public class TriggerSwapAction : ValueAction<string, bool>
        {
            TestBase m_oTest;
            WiredInput m_oInput;
            ITriggerHolder m_oCurrentState;

            public TriggerSwapAction(string sLabel, bool bInputAdded, WiredInput oInput, TestBase oTest, ITriggerHolder oCurrentState)
                : base(sLabel, bInputAdded)
            {
                m_oTest = oTest;
                m_oInput = oInput;
                m_oCurrentState = oCurrentState;
            }

            public override string Description
            {
                get { return F6.LocalizedStrings.SR.F6LeafPanel_TriggerChg; }
            }

            protected override string SwapValue(bool bInputAdded, string sLabel)
            {
                // Returns the label of the input held before the swap. When a label is given,
                // m_oInput switches to the wired input with that label; with no match it keeps its
                // old value.
                string sOldLabel = m_oInput != null ? m_oInput.Label : null;
                if (sLabel != null)
                {
                    foreach (WiredInput oInput in m_oTest.WiredInputs)
                    {
                        if (oInput.Label == sLabel)
                        {
                            m_oInput = oInput;
                            break;
                        }
                    }
                }
                return sOldLabel;
            }

            public override void Act(EUndoRedoAction eAction)
            {
                base.Act(eAction);

                // On undo after a change that added an input, the last wired input is removed, so
                // the added input must still be last; on redo a new input is added again. In every
                // non-initial case the holder's trigger is then set to m_oInput.
                if (eAction != EUndoRedoAction.Initial)
                {
                    if (eAction == EUndoRedoAction.Undo)
                    {
                        if (m_oProperty)
                        {
                            WiredInput oInput = m_oTest.WiredInputs[m_oTest.WiredInputs.Count - 1];
                            m_oTest.RemoveWiredInput(oInput);
                        }
                    }
                    else if (eAction == EUndoRedoAction.Redo)
                    {
                        if (m_oProperty) m_oInput = m_oTest.AddNewWiredInput();
                    }
                    m_oCurrentState.Trigger = m_oInput;
                }
            }
        }

        protected class SelectNextStateGridAction : GridCellChangeAction
        {
            State m_oBeforeState;
            State m_oAfterState;
            State m_oCurrentState;

            public override bool RequiresFullResync
            {
                get
                {
                    return true;
                }
            }

            public SelectNextStateGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, State oBeforeState, State oAfterState, State oCurrentState)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_oBeforeState = oBeforeState;
                m_oAfterState = oAfterState;
                m_oCurrentState = oCurrentState;
            }

            public override string Description
            {
                get { return F6.LocalizedStrings.SR.F6LeafPanel_NxtStateChg; }
            }

            public override void Act(EUndoRedoAction eAction)
            {
                base.Act(eAction);

                // Undo restores the next state held before the change and redo the one chosen.
                // Only the first transition is touched, and RequiresFullResync makes the whole
                // panel refresh.
                if (eAction != EUndoRedoAction.Initial)
                {
                    if (eAction == EUndoRedoAction.Undo)
                    {
                        m_oCurrentState.Transitions[0].NextState = m_oBeforeState;
                    }
                    else if (eAction == EUndoRedoAction.Redo)
                    {
                        m_oCurrentState.Transitions[0].NextState = m_oAfterState;
                    }
                }

            }
        }

        protected class ChannelIdGridAction : GridCellChangeAction
        {
            F6LeafPanelBase m_oPanel;
            string m_sNewValue;
            string m_sOldValue;
            bool m_bIsOutput;

            /// <summary>
            /// Notification is suppressed because ChannelIdCleanup sends its own, with a full
            /// resync only when a label changed or a swap occurred.
            /// </summary>
            public override bool SuppressNotify
            {
                get { return true; }
            }

            public ChannelIdGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, string sNewValue, bool bIsOutput, F6LeafPanelBase oPanel)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_oPanel = oPanel;
                m_sNewValue = sNewValue;
                // The old value must be a string, or the cast throws during construction.
                m_sOldValue = (string)oOldValue;
                m_bIsOutput = bIsOutput;
            }

            public override string Description
            {
                get { return F6.LocalizedStrings.SR.F6LeafPanel_ChIDChg; }
            }

            public override void Act(EUndoRedoAction eAction)
            {
                base.Act(eAction);
                if (eAction != EUndoRedoAction.Initial)
                {
                    m_oPanel.ChannelIdCleanup(m_sOldValue, m_sNewValue, m_oDataSource, m_bIsOutput, eAction);
                }
            }
        }

        public class ColorSwapAction : BeforeAfterAction<Color>
        {
            BoundGrid m_oGrid;
            int m_ixRow;
            int m_ixCol;
            TestBase m_oTestBase;
            int m_ixColoringSource;

            public ColorSwapAction(Color oBeforeColor, Color oAfterColor, BoundGrid oGrid, int ixRow, int ixCol,
                TestBase oTestBase, int ixColoringSource) : base(oBeforeColor, oAfterColor)
            {
                m_oGrid = oGrid;
                m_ixRow = ixRow;
                m_ixCol = ixCol;
                m_oTestBase = oTestBase;
                m_ixColoringSource = ixColoringSource;
            }

            public override string Description
            {
                get { return F6.LocalizedStrings.SR.F6LeafPanel_ColorChg; }
            }

            protected override Color SwapValue(string sProperty, Color oChannel)
            {
                // Hands back the held value and replaces it with the source's current custom
                // colour.
                Color oResult = m_oCurrentValue;
                m_oCurrentValue = m_oTestBase.Sources[m_ixColoringSource].CustomColor;
                return oResult;
            }

            public override void Act(EUndoRedoAction eAction)
            {
                // On undo and redo the saved colour is written to the source and its swatch
                // redrawn before the base act runs; the first act only runs the base.
                if (eAction != EUndoRedoAction.Initial)
                {
                    m_oTestBase.Sources[m_ixColoringSource].CustomColor = m_oSavedValue;
                    m_oGrid.DrawColorSwatchCell(m_ixRow, m_ixCol, m_oSavedValue);
                    m_oGrid.Invalidate();
                }
                base.Act(eAction);
            }
        }

        public class FrontPanelChangeGridAction : GridCellChangeAction
        {
            ControlPanelStep m_oCPTest;

            public FrontPanelChangeGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember,
                object oOldValue, ControlPanelStep oCPTest) : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_oCPTest = oCPTest;
            }

            public override string Description
            {
                get { return "Control panel change"; }
            }

            public override void Act(EUndoRedoAction eAction)
            {
                // The control panel step reconfigures its front-panel change after every act, the
                // first one included.
                base.Act(eAction);
                m_oCPTest.ConfigureFrontPanelChange();
            }
        }

        public enum ESimpleSourceMenu
        {
            /// <summary>
            /// The later names are aliases with equal values, so any of them filters sources the
            /// same way in BuildSimpleSourceAssignmentMenu.
            /// </summary>
            VoltageOnly, CurrentOnly, Any,
            // the names the COMTRADE channel grid uses
            Voltage = VoltageOnly, Current = CurrentOnly, Customize = Any,
            // the names the swing screen uses
            VoltageSrcMenu = VoltageOnly, CurrentSrcMenu = CurrentOnly
        }

        public class ResyncSingleGridAction : GridCellChangeAction
        {
            F6LeafPanelBase m_oPanel;
            BoundGrid m_oGridToResync;
            bool m_bResize;
            string m_sToolTip;

            public override bool RequiresFullResync
            {
                get { return true; }
            }

            public ResyncSingleGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember,
                object oOldValue, BoundGrid oGridToResync, bool bResize, F6LeafPanelBase oPanel)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                this.m_oPanel = oPanel;
                this.m_oGridToResync = oGridToResync;
                this.m_bResize = bResize;
                // The data member name doubles as the undo description, shown as the name followed
                // by " change".
                this.m_sToolTip = sDataMember;
            }

            public override string Description
            {
                get { return m_sToolTip + " change"; }
            }

            public override void Act(EUndoRedoAction eAction)
            {
                // After each act, the first one included, only the given grid is resynced, with or
                // without resizing.
                base.Act(eAction);
                m_oPanel.ResyncSingleGridToModel(m_oGridToResync, m_bResize);
            }
        }

        public class NotifyModelChangedTrueGridAction : GridCellChangeAction
        {
            /// <summary>
            /// Adds nothing to the base cell change but a full resync request.
            /// </summary>
            public override bool RequiresFullResync
            {
                get { return true; }
            }

            public NotifyModelChangedTrueGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource,
                string sDataMember, object oOldValue) : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
            }
        }
        #endregion

        #endregion
    }
}
