using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6.Preferences;
using CysaRo;

namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// Base for wizard test plan builders. Subclasses supply the relay function setup, the groups
    /// and the per-group tests; this class fills the shared worksheets and labels.
    /// </summary>
    public abstract class WizTestPlanBase
    {
        
        /// <summary>
        /// Gets or sets the wizard model.
        /// </summary>
        /// <value>The model.</value>
        protected WizardModel Model { get; set; }

        /// <summary>
        /// Gets or sets the PS relay.
        /// </summary>
        /// <value>The PS relay.</value>
        protected Relay PSRelay { get; set; }

        /// <summary>
        /// Gets or sets the type of the protection function.
        /// </summary>
        /// <value>The type of the protection function.</value>
        public EWizProtectionFunction ProtectionFunctionType { get; set; }

        /// <summary>
        /// Gets or sets the ps test plan.
        /// </summary>
        /// <value>The ps test plan.</value>
        public ProtectionSuiteTestPlan PsTestPlan { get; set; }

        /// <summary>
        /// Gets or sets the index of the worksheet.
        /// </summary>
        /// <value>The index of the worksheet.</value>
        public int WorksheetIndex { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="WizTestPlanBase"/> class.
        /// </summary>
        /// <param name="oModel">The o model.</param>
        /// <param name="oRelay">The o relay.</param>
        /// <param name="eWizProtectionFunction">The e wiz protection function.</param>
        public WizTestPlanBase(WizardModel oModel, Relay oRelay, EWizProtectionFunction eWizProtectionFunction)
        {
            Model = oModel;
            PSRelay = oRelay;
            ProtectionFunctionType = eWizProtectionFunction;
        }

        /// <summary>
        /// Creates the test plan.
        /// </summary>
        public void CreateTestPlan()
        {
            // A fresh plan is created on every call, so calling CreateTestPlan twice discards the
            // earlier plan rather than appending to it.
            PsTestPlan = new ProtectionSuiteTestPlan();
            PsTestPlan.Relay = PSRelay;
            // Order matters: the subclass sets up its function-specific state first, then the
            // global nominal values are written, then the groups are built and may rely on both.
            InitializeRelayFunction();
            FillGlobalItems();
            InitializeGroup();
        }

        /// <summary>
        /// Fills the global items.
        /// </summary>
        protected void FillGlobalItems()
        {
            WizardHelper.AddToWorksheet(PSRelay.DefaultWorksheet, LocalizedStrings.SR.Wiz_RelayNominalValues, false);
            // The rated frequency row is keyed by the model's nominal frequency property ID, which
            // later formulas such as the prefault and start frequencies reference by that ID.
            WizardHelper.AddToWorksheet(PSRelay.DefaultWorksheet, Model.NominalFrequency.PropertyID, string.Empty, "RatedFrequency", LocalizedStrings.SR.WizardUnit_Hertz, true);
        }


        /// <summary>
        /// Initializes the class specific items to match the protection element function
        /// </summary>
        protected abstract void InitializeRelayFunction();

        /// <summary>
        /// Initializes the groups.
        /// </summary>
        protected abstract void InitializeGroup();

        /// <summary>
        /// Builds the group tests.
        /// </summary>
        /// <param name="oGrp">The group object.</param>
        protected void BuildTests(WizGroupBase oGrp)
        {
            // This local is never read; the rows go to the worksheet returned by
            // GetSharedRelayWorksheet for the same index.
            Worksheet oWksheet = PSRelay.SharedWorksheets[WorksheetIndex].Worksheet;
            Worksheet oWks = PSRelay.GetSharedRelayWorksheet(WorksheetIndex);
            // A null label row is added before the group header, ahead of each group block.
            WizardHelper.AddToWorksheet(oWks, null, false);
            // The header joins the localized group word, the group root ID and the protection
            // function name with underscores.
            string sItem = LocalizedStrings.SR.Wiz_Group + "_" + oGrp.RootID + "_" + WizardHelper.GetProtectionFunctionString(ProtectionFunctionType);
            WizardHelper.AddToWorksheet(oWks, sItem, false);
            FillCommonGroupItems(oGrp);

            // The group header and CT/VT nominal rows are written even when the group has no
            // elements; only test generation is skipped.
            if (oGrp.Elements != null)
            {
                GenerateTests(oGrp);
            }
        }


        /// <summary>
        /// Fills the common group items.
        /// </summary>
        /// <param name="oGroup">The o group.</param>
        protected void FillCommonGroupItems(WizGroupBase oGroup)
        {
            string sLabel = string.Empty;
            // Each input configuration is optional; a group with neither gets no nominal rows.
            if (oGroup.CurrentInputConfig != null)
            {
                sLabel = WizardHelper.GetCTVTLabel(oGroup.CurrentInputConfig, this.Model.NominalCurrent.PropertyID);
                WizardHelper.AddToWorksheet(this.PSRelay.GetSharedRelayWorksheet(WorksheetIndex), sLabel, oGroup.CurrentInputConfig.NominalValue, string.Empty, GetCtVtUnitString(oGroup.CurrentInputConfig.Units));                
            }

            if (oGroup.VoltageInputConfig != null)
            {
                sLabel = WizardHelper.GetCTVTLabel(oGroup.VoltageInputConfig, this.Model.NominalVoltage.PropertyID);
                // The voltage unit is followed by its orientation text; an orientation other than
                // line-neutral or line-line leaves a trailing space.
                WizardHelper.AddToWorksheet(this.PSRelay.GetSharedRelayWorksheet(WorksheetIndex), sLabel, oGroup.VoltageInputConfig.NominalValue, string.Empty, GetCtVtUnitString(oGroup.VoltageInputConfig.Units) + " " + GetOrientationString(oGroup.VoltageInputConfig.Orientation));
            }
        }


        /// <summary>
        /// Generates the tests for this element type.
        /// </summary>
        /// <param name="oGrp">The group.</param>
        protected abstract void GenerateTests(WizGroupBase oGrp);


        /// <summary>
        /// Builds the document.
        /// </summary>
        /// <param name="sLabel">The label.</param>
        protected void BuildDocumentStep(string sLabel)
        {            
            DocumentsStep oDoc = new DocumentsStep();
            oDoc.Label = sLabel;
            // Document steps are kept out of autorun.
            oDoc.IncludeInAutorun.CurrentValue = false;
            
            PsTestPlan.AddNewTest(oDoc);
        }

        /// <summary>
        /// Comma seperates the Element IDs in the group
        /// So they are easier to read on the report
        /// </summary>
        /// <param name="oGrp">The current group</param>
        /// <returns></returns>
        protected string GetCombinedElementIDs(WizGroupBase oGrp)
        {
            StringBuilder sb = new StringBuilder();
            // Separators go only between items, so a single element yields its label alone and an
            // empty list yields an empty string.
            for (int i = 0, j = oGrp.Elements.Count; i < j; i++)
            {
                sb.AppendFormat("{0}", oGrp.Elements[i].PickupLabelOrId);
                if (i < j - 1)
                {
                    sb.Append(", ");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Comma seperates the Element IDs comments in the group
        /// So they are easier to read on the comments section
        /// </summary>
        /// <param name="oGrp">The current group</param>
        /// <returns></returns>
        protected string GetCombinedElementComments(WizGroupBase oGrp)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0, j = oGrp.Elements.Count; i < j; i++)
            {
                // Elements without pickup info or with an empty comment are skipped, and the
                // separator is added only once text exists, so no leading or doubled commas
                // appear.
                if (oGrp.Elements[i].PickupInfo != null && !string.IsNullOrEmpty(oGrp.Elements[i].PickupInfo.Comment))
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.AppendFormat("{0}", oGrp.Elements[i].PickupInfo.Comment);
                }
                
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gets the test name and a comments phase string
        /// </summary>
        /// <param name="eFaultPhase">The phase to determine for the test name</param>
        /// <param name="bIsComments">Determine if we are looking for a name or comment string</param>
        /// <returns></returns>
        protected string GetTestNameAndCommentsPhaseString(EWizFaultPhase eFaultPhase, bool bIsComments)
        {
            StringBuilder sb = new StringBuilder();
            // The cast with "as" gives null if the session preferences are another type, and the
            // first phase case would then throw.
            SessionF6Preferences oPref = TestPlanBase.SessionF6Preferences as SessionF6Preferences;
            // Single-phase and neutral cases switch between a long word for comments and a short
            // one for names; two- and three-phase cases use the same text for both. A phase value
            // not listed here returns an empty string.
            switch (eFaultPhase)
            {
                case EWizFaultPhase.A:
                    sb.AppendFormat("{0} {1}", oPref.PhaseSymbol_A, bIsComments ? LocalizedStrings.SR.Wiz_Phase : LocalizedStrings.SR.Wiz_Ph);
                    break;
                case EWizFaultPhase.B:
                    sb.AppendFormat("{0} {1}", oPref.PhaseSymbol_B, bIsComments ? LocalizedStrings.SR.Wiz_Phase : LocalizedStrings.SR.Wiz_Ph);
                    break;
                case EWizFaultPhase.C:
                    sb.AppendFormat("{0} {1}", oPref.PhaseSymbol_C, bIsComments ? LocalizedStrings.SR.Wiz_Phase : LocalizedStrings.SR.Wiz_Ph);
                    break;
                case EWizFaultPhase.AB:
                    sb.AppendFormat("{0} {1} {2}", oPref.PhaseSymbol_A, oPref.PhaseSymbol_B, LocalizedStrings.SR.Wiz_Ph_Ph);
                    break;
                case EWizFaultPhase.BC:
                    sb.AppendFormat("{0} {1} {2}", oPref.PhaseSymbol_B, oPref.PhaseSymbol_C, LocalizedStrings.SR.Wiz_Ph_Ph);
                    break;
                case EWizFaultPhase.CA:
                    sb.AppendFormat("{0} {1} {2}", oPref.PhaseSymbol_C, oPref.PhaseSymbol_A, LocalizedStrings.SR.Wiz_Ph_Ph);
                    break;
                case EWizFaultPhase.ABC:
                    sb.AppendFormat("{0} {1} {2} {3}", oPref.PhaseSymbol_A, oPref.PhaseSymbol_B, oPref.PhaseSymbol_C, LocalizedStrings.SR.Wiz_3Ph);
                    break;
                case EWizFaultPhase.ACB:
                    // ACB lists A, C, B to show reverse rotation.
                    sb.AppendFormat("{0} {1} {2} {3}", oPref.PhaseSymbol_A, oPref.PhaseSymbol_C, oPref.PhaseSymbol_B, LocalizedStrings.SR.Wiz_Reverse_3Ph);
                    break;
                case EWizFaultPhase.N:
                    sb.AppendFormat("{0}", bIsComments ? LocalizedStrings.SR.Wiz_Neutral_Ground : LocalizedStrings.SR.Wiz_Neutral);
                    break;
                case EWizFaultPhase.AN:
                    sb.AppendFormat("{0}N {1}", oPref.PhaseSymbol_A, bIsComments ? LocalizedStrings.SR.Wiz_Phase_Neutral : LocalizedStrings.SR.Wiz_Ph_N);
                    break;
                case EWizFaultPhase.BN:
                    sb.AppendFormat("{0}N {1}", oPref.PhaseSymbol_B, bIsComments ? LocalizedStrings.SR.Wiz_Phase_Neutral : LocalizedStrings.SR.Wiz_Ph_N);
                    break;
                case EWizFaultPhase.CN:
                    sb.AppendFormat("{0}N {1}", oPref.PhaseSymbol_C, bIsComments ? LocalizedStrings.SR.Wiz_Phase_Neutral : LocalizedStrings.SR.Wiz_Ph_N);
                    break;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Creates the wizard_ test.
        /// </summary>
        /// <param name="oTest">The o test.</param>
        /// <param name="eMethodType">Type of the e method.</param>
        /// <returns></returns>
        protected Wizard.WizTests.WizOverUnderQtyTest CreateWizardTest(ProtectionSuiteTestBase oTest, EWizMethodType eMethodType)
        {
            // Returns null for any test type or macro not mapped here, so callers must handle
            // null.
            if (oTest is StateSimulationTest)
            {
                return new WizTests.WizTestSsim(eMethodType);                
            }
            if (oTest is GenericResponseTest)
            {
                switch ((oTest as GenericResponseTest).ProtestMacro)
                {
                    case EProtestGRT.TIMEF:
                    case EProtestGRT.TIMEI:
                    case EProtestGRT.TIMEV:
                        return new WizTests.WizTestTimex();
                   case EProtestGRT.TFRPLT:
                   case EProtestGRT.TOCPLT:
                   case EProtestGRT.TOVPLT:
                        return new WizTests.WizTestToxplt();
                  case EProtestGRT.BSRHOI:
                  case EProtestGRT.BSRHOV:
                        return new WizTests.WizTestBsrhox();
                    case EProtestGRT.CREEPF:
                    case EProtestGRT.CREEPI:
                    case EProtestGRT.CREEPV:
                        return new WizTests.WizTestCreepx();
                  case EProtestGRT.INDPUI:
                  case EProtestGRT.INDPUV:
                        return new WizTests.WizTestIndpux();
                  case EProtestGRT.PRAMPI:
                  case EProtestGRT.PRAMPV:
                        return new WizTests.WizTestPrampx();
                  case EProtestGRT.LRAMPF:
                  case EProtestGRT.LRAMPI:
                  case EProtestGRT.LRAMPV:
                        return new WizTests.WizTestLrampx();
                   case EProtestGRT.FRRMPT:
                        return new WizTests.WizTestFrrmpt();
                   case EProtestGRT.MAXTAI:
                        return new WizTests.WizTestMaxtax();
                        
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the ct vt unit string.
        /// </summary>
        /// <param name="eCtVtPuUnits">The e ct vt pu units.</param>
        /// <returns></returns>
        private string GetCtVtUnitString(ECtVtPuUnits eCtVtPuUnits)
        {
            string sReturn = string.Empty;
            // Units other than V and A give an empty unit string.
            switch (eCtVtPuUnits)
            {
                case ECtVtPuUnits.V:
                    sReturn = LocalizedStrings.SR.ECtVtPuUnits_V;
                    break;
                case ECtVtPuUnits.A:
                    sReturn = LocalizedStrings.SR.ECtVtPuUnits_A;
                    break;
            }

            return sReturn;
        }

        private string GetOrientationString(EVoltOrientation eVoltOrientation)
        {
            string sReturn = string.Empty;
            // Orientations other than the two listed give an empty string.
            switch (eVoltOrientation)
            {
                case EVoltOrientation.LineNeutral:
                    sReturn = CysaRo.LocalizedStrings.SR.EVoltOrientation_LineNeutral;
                    break;
                case EVoltOrientation.LineLine:
                    sReturn = CysaRo.LocalizedStrings.SR.EVoltOrientation_LineLine;
                    break;
            }

            return sReturn;
        }
    }
}
