using System;

using Obsaro.F6.Model;


namespace Obsaro.F6.UI
{
    #region IF6tIVFTestPointsPlotListener

    /// <summary>
    /// The handler implemented by listeners to handle double clicks on the IVF plot.
    /// Used in F6T, PM, and CP
    /// </summary>
    /// <param name="dX">The value of the X axis where the user double clicked.</param>
    /// <param name="dY">The value of the Y axis where the user double clicked.</param>
    public interface IF6tIVFTestPointsPlotListener
    {
        /// <summary>
        /// The handler implemented by listeners to handle double clicks on the IVF plot.
        /// </summary>
        /// <param name="dX">The value of the X axis where the user double clicked.</param>
        /// <param name="dY">The value of the Y axis where the user double clicked.</param>
        void HandlePlotDoubleClick(double dX, double dY);
    }
    #endregion IF6tTestPlotDoubleClickListener

    #region IF6tTestLineListener

    /// <summary>
    /// The handler implemented by listeners that wish to draw the Test Point on the plot.
    /// </summary>
    public interface IF6tTestLineListener
    {
        /// <summary>
        /// The handler implemented by listeners that wish to draw the Test Point on the plot.
        /// </summary>
        /// <param name="dStartX">The starting X coordinate.</param>
        /// <param name="dStartY">The starting Y coordinate.</param>
        /// <param name="dEndX">The ending X coordinate.</param>
        /// <param name="dEndY">The ending X coordinate.</param>
        void HandleDrawTestLine(double dStartX, double dStartY, double dEndX, double dEndY);
    }
    #endregion IF6tTestLineListener

    #region ITestPointsPlotListener

    /// <summary>
    /// The interface implemented by users that have a test points plot open.
    /// </summary>
    public interface ITestPointsPlotListener
    {
        /// <summary>
        /// The handler implemented by listeners to handle double clicks on the test points plot.
        /// </summary>
        /// <param name="dX">The X axis value where the user double clicked.</param>
        /// <param name="dY">The Y axis value where the user double clicked.</param>
        void HandlePlotDoubleClick(double dX, double dY); 
    }
    #endregion ITestPointsPlotListener

    #region ITestPointListener

    /// <summary>
    /// The interface implemented by users that have a test points plot open.
    /// </summary>
    public interface ITestPointListener
    {
        /// <summary>
        /// The handler implemented by listeners to handle double clicks on the test time plot graph.
        /// </summary>
        /// <param name="dX">The X axis value where the user double clicked.</param>
        /// <param name="dY">The Y axis value where the user double clicked.</param>
        void HandlePlotDoubleClick(double dX, double dY);
    }
    #endregion ITestPointListener

    #region IF6tTestPointsPlotListener
    
    /// <summary>
    /// The handler implemented by listeners to handle double clicks on the test time plot (Z vs time).
    /// </summary>
    public interface IF6tTestPointsPlotListener
    {
        /// <summary>
        /// The handler implemented by listeners to handle double clicks on the IVF plot.
        /// </summary>
        /// <param name="dX">The value of the X axis where the user double clicked.</param>
        /// <param name="dY">The value of the Y axis where the user double clicked.</param>
        void HandlePlotDoubleClick(double dX, double dY);
    }
    #endregion IF6tTestPlotDoubleClickListener


    #region IPowerModelDiagramListener

    /// <summary>
    /// Interface used by the control panel to perform recalculations as values change.
    /// This interface is implemented by Power Model classes that have diagram controls embedded.
    /// </summary>
    public interface IPowerModelDiagramListener
    {
        /// <summary>
        /// Called whenever the tap position value changes. Allows users to perform recalculations.
        /// </summary>
        /// <param name="fPostion">the changed value of fPostion.</param>
        void TapPositionChanged(double fPostion);

        /// <summary>
        /// Notifies the listening class the tap location has changed.
        /// </summary>
        /// <param name="eLocation">The new fault location value.</param>
        /// <param name="fPosition">The value of the fault position.</param>
        /// <param name="recalculate">The flag indicating if the user wants to recalculate the source values 
        /// after the fault location has changed. True will recalculate. False won't.</param>
        void FaultLocationChanged(Obsaro.F6.Model.PSM.EFaultElement eLocation, double fPosition, bool recalculate);
    } 

    #endregion IPowerModelDiagramListener
    

    #region IPsmDiagramListener

    /// <summary>
    /// Interface for notification that fault inception marker location has changed.
    /// Implemented by classes that need to recalculate the sources when this value changes.
    /// </summary>
    public interface IPsmDiagramListener
    {
        /// <summary>
        /// Called whenever the tap location has been changed.
        /// </summary>
        /// <param name="fPostion">The new fPositon.</param>
        /// <param name="recalculate">Flag indicating if the user wants to recalculate the source values.</param>
        void TapPositionChanged(double fPostion, bool recalculate);

        /// <summary>
        /// Called whenever the fault location object has been changed.
        /// </summary>
        /// <param name="eLocation">The new fPosition.</param>
        /// <param name="fPosition">The flag indicating if the user wants to recalculate the source values.</param>
        /// <param name="recalculate">The flag indicating if the user wants to recalculate the source values.</param>
        void FaultLocationChanged(Obsaro.ETAModel.EFaultLocation eLocation, double fPosition, bool recalculate);
    }
    #endregion IPsmDiagramListener

    #region ITgfDiagramListener

    /// <summary>
    /// Interface for notification that fault inception marker location has changed.
    /// Implemented by classes that need to recalculate the sources when this value changes.
    /// </summary>
    public interface ITgfDiagramListener
    {
        /// <summary>
        /// Called when the fault marker location has changed either by moving on the diagram or changing the grid value.
        /// </summary>
        /// <param name="eElement">The new fault element value</param>
        /// <param name="fPosition">The new Position along the TGF for the new Fault element</param>
        /// <param name="bRedrawPlot">The flag indicating if the user wants to recalculate the source values after the fault marker location has been changed.</param>
        void FaultLocationChanged(Obsaro.ETAModel.ETgfFaultElement eElement, double fPosition, bool bRedrawPlot);
    }
    #endregion ITgfDiagramListener//

    #region ICountdownDisplay

    /// <summary>
    /// The interface implemented by displays that show a countdown until a timed start.
    /// </summary>
    public interface ICountdownDisplay
    {
        /// <summary>
        /// Starts a countdown from the current instrument time to the scheduled start time. Both
        /// values are TimeSpans, so the remaining time is oGoAtTime minus oInstrumentTime.
        /// </summary>
        void StartCountdownProgress(TimeSpan oInstrumentTime, TimeSpan oGoAtTime);
        /// <summary>
        /// Stops the countdown display, whether the start happened or was cancelled.
        /// </summary>
        void StopCountdownProgress();
    }
    #endregion ICountdownDisplay

    #region IHarmonicsEditorChangeListener

    /// <summary>
    /// The interface implemented by listeners of the harmonics editor.
    /// </summary>
    public interface IHarmonicsEditorChangeListener
    {
        /// <summary>
        /// Raised after the harmonics model changes so that views can refresh.
        /// </summary>
        void NotifyModelChanged();
        /// <summary>
        /// ixNewChannel and ixState are zero-based. The state index is passed because a channel's
        /// harmonics depend on the state.
        /// </summary>
        void SignalSelectionChanged(int ixNewChannel, int ixState);
        /// <summary>
        /// Raised when the selected state changes.
        /// </summary>
        void StateSelectionChanged(int ixNewState);
        /// <summary>
        /// The editor's Close button was pressed: the listener closes the popup holding it.
        /// </summary>
        void ClosePopup();
    }
    #endregion IHarmonicsEditorChangeListener

    #region IStateNavigationListener

    /// <summary>
    /// The interface implemented by listeners that navigate between states.
    /// </summary>
    public interface IStateNavigationListener
    {
        /// <summary>
        /// Moves the view to the state with index ixState.
        /// </summary>
        void ChangeState(int ixState);
        /// <summary>
        /// Shows the summary, with the state at ixState selected.
        /// </summary>
        void GotoSummary(int ixState);
    }
    #endregion IStateNavigationListener
}

    #region F6Constants
    
    #region F6PlotPrefs

    namespace Obsaro.F6.Preferences
    {
        /// <summary>
        /// The NameValueItems used by F6. The all need to be unique across all of F6.
        /// The values of the enum are used as the key to the plot preferences.
        /// </summary>
        public enum EPreferenceItemF6
        {
            /// <summary>
            /// Undefined stays at 0 so that a missing key maps to no preference. New items should
            /// be appended at the end, because the values serve as stored preference keys and
            /// inserting in the middle would remap them.
            /// </summary>
            Undefined = 0,

            //Phasor diagram preferences:
            /// <summary>
            /// The NameValueItem for the color of the Phasor Diagram background.
            /// </summary>
            PhasorBackColor,

            /// <summary>
            /// The NameValueItem for the color of the Phasor Diagram grid lines.
            /// </summary>
            PhasorGridColor,

            /// <summary>
            /// The NameValueItem for visisbility of Phasor grid lines;
            /// </summary>
            ShowPhasorGridlines,

            /// <summary>
            /// The NameValueItem for the check box in the Emergency report window for post fault options.
            /// </summary>
            SuppressTestDueInfo,

            /// <summary>
            /// Remembered autosave option choice.
            /// </summary>
            AutosaveOptions,

            /// <summary>
            /// Remembered auto-apply option.
            /// </summary>
            AutoApply,
            /// <summary>
            /// Remembers the Overlay latest results menu option.
            /// </summary>
            OverlayLatestResults,

            /// <summary>
            /// Test point plot preferences for CP, timeplot.
            /// </summary>
            TestPointPlotPrefs,

            /// <summary>
            /// Suppress the Binding events.
            /// </summary>
            SuppresBindingEvents,

            OverlayLatestResult,
            // the items 027's panels and 013's screens still out listen for
            DropOffCurve,
            EnergizeTimeSecs,
            HideDisabledTests,
            SeqOutputSignMode,
            TestSuite,
            TransducerPointSortBy,
            TransducerValueUnits,
            ZoneLabelFont,
            DisplayFormat,
            TimersPassFailColors,
            ShowExpectedActualTolerance,
            PointsTrimMode,
            PlotAxisOption,
            TM__DEFAULT_UNITS,
            TM__CHART_PREFERENCES,
            SuppressEventBindings = SuppresBindingEvents
        }
    }
    #endregion F6PlotPrefs//

#endregion F6Constants//

    #region F6Interfaces
namespace Obsaro.F6.UI
{
    #region Delegates

    /// <summary>
    /// Represents the method that will handle the SelectedInstrumentChanged event of the MainForm.
    /// </summary>
    /// <param name="bIsConnected">True if there is a satellite instrument connected during discover.</param>
    /// <param name="eOptions">The hardware options for the connected instrument during discover.</param>
    public delegate void SelectedInstrumentChangedEventHandler(bool bIsConnected, Obsaro.F6.Protocol.EHardwareOptions eOptions);

    /// <summary>
    /// The signature of the delegate to handle a TestPhasor change event.
    /// </summary>
    public delegate void TwPhasorChangedEventHandler();
    /// <summary>
    /// The signature of the delegate to handle a TestPhasor change event.
    /// </summary>
    public delegate void PhasorChangedEventHandler();

    /// <summary>
    /// The signature of the delegate to handle the "in progress" event before \ cancellation of a change event.
    /// </summary>
    /// <param name="oStateValues">The source state values of the source in question.</param>
    /// <param name="ixSource">The zero-based index of the source. Used to locate the value description.</param>
    /// <param name="ixState">The zero-based index of the state. Used to locate the value description.</param>
    public delegate void TwPhasorChangingEventHandler(TwSourceStateValues oStateValues, int ixSource, int ixState);
    /// <summary>
    /// The signature of the delegate to handle the "in progress" event before \ cancellation of a change event.
    /// </summary>
    /// <param name="oStateFormulas">The source state info of the source in question.</param>
    /// <param name="ixSource">The zero-based index of the source. Used to locate the value description.</param>
    /// <param name="ixState">The zero-based index of the state. Used to locate the value description.</param>
    public delegate void PhasorChangingEventHandler(SourceStateInfo oStateFormulas, int ixSource, int ixState);

    #endregion Delegates//

    #region EPsmContext

    /// <summary>
    /// The enum used in PSM components to identify which context of this component
    /// should be used for persistence. Used in CreatePsmData.
    /// </summary>
    public enum ETestContext
    {
        /// <summary>
        /// The context for transient tests.
        /// </summary>
        Transient,
        /// <summary>
        /// The context for generator response tests.
        /// </summary>
        GenResponse,
        /// <summary>
        /// The context for steady state simulations.
        /// </summary>
        SSim,
        /// <summary>
        /// The context for recording tests.
        /// </summary>
        Recording,
        /// <summary>
        /// The context for transducer tests.
        /// </summary>
        Transducer,
        /// <summary>
        /// The context for PMU tests.
        /// </summary>
        PMU,
        /// <summary>
        /// The context for Control Panel tests.
        /// </summary>
        CPTest,
        /// <summary>
        /// The context for the main Power Model controls.
        /// </summary>
        PowerModel,
        /// <summary>
        /// The Relay Tool context.
        /// </summary>
        F6Test,
        /// <summary>
        /// Global and F6tSwing carry no description. Append new contexts after F6tSwing, because
        /// the context is used for persistence.
        /// </summary>
        Global,
        F6tSwing,
        Test,
        Locked,
        MultiPlayback,
        Station,
    }

    #endregion EPsmContext

    #region VectorGraph Interfaces

    #region IPlotPropertiesListener
    /// <summary>
    /// handles the signals from the Plot Properties class lets the associated classes know when a change was made so the associated plot will be updated. 
    /// </summary>
    public interface IPlotPropertiesListener
    {
        /// <summary>
        /// Called with the changed properties so the listening plot can redraw.
        /// </summary>
        void ApplyPlotPropertyChanges(PlotProperties oProperties);
    }
    #endregion IPlotPropertiesListener


    #endregion VectorGraph Interfaces

    #region Flash Progress Bar Interfaces

    /// <summary>
    /// Flash steps in the order they run, followed by Done and Error. The numeric value may drive
    /// the progress position.
    /// </summary>
    public enum EFlashProgress
    {
        Header=0,
        VersionVerify,
        EmptyBytes,
        PackageData,
        PackageBoot,
        Done,
        Error
    }

    #endregion Flash Progress Bar Interfaces
}
#endregion
