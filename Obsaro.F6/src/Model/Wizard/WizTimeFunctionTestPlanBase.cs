/*
 * Builds test-plan content for one protection function around a single relay time function, which
 * InitializeRelayFunction creates and inserts before any timing test is built. GenerateTests walks
 * a group's elements. It writes worksheet parameter rows and builds pickup tests, then timing
 * tests either per element or once for the group, and directional and functional tests for
 * WizOcElement elements. Timing rests on a TimeFaultSpec added to the shared time function, plus
 * characteristic elements whose settings point at worksheet rows. Every test goes through
 * CreateOverUnderQtyTests, which picks the raw test, registers a plan test, names it, and has a
 * wizard test object fill in its details.
 */
using Obsaro.F6.Model.Wizard.WizTests;
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.Units;
using CysaRo;
using Obsaro.F6.LocalizedStrings;
namespace Obsaro.F6.Model.Wizard
{
    public abstract class WizTimeFunctionTestPlanBase : WizTestPlanBase
    {
        /// <summary>
        /// Called from SetupCharacteristicElement only for elements that
        /// WizardHelper.IsInverseElementType accepts; definite elements instead get zero minimum
        /// and maximum trip times there.
        /// </summary>
        protected abstract void SetMinTimeAndTripTimeInCharacteristicElement(WizElementBase oElement, TimeCharacteristicElement oCharacteristicElement);
        /// <summary>
        /// Returns the formula placed in the element's TimeDial worksheet row, which the
        /// characteristic element's time dial setting then references.
        /// </summary>
        protected abstract string GetTimeDialFormula(WizGroupBase oGrp, WizElementTestInfoBase oTestInfo, WizElementBase oElement);
        /// <summary>
        /// Set by InitializeRelayFunction and null until it runs; CreateTimeFault adds every fault
        /// spec to it and timing tests use its label as the relay function name.
        /// </summary>
        private RelayFunctionTime RelayTimeFunction { get; set; }
        public WizTimeFunctionTestPlanBase(WizardModel oModel, Relay oRelay, EWizProtectionFunction eWizProtectionFunction)
            : base(oModel, oRelay, eWizProtectionFunction)
        { }

        protected override void InitializeRelayFunction()
        {
            // The function type follows the protection type (current, voltage or frequency), and
            // the name is the first numbered time function name that no relay function already
            // uses as its label.
            RelayTimeFunction = (RelayFunctionTime)RelayFunctionBase.Create(GetFunctionType(), GetTimeFunctionName(), PSRelay);
            PSRelay.InsertFunction(-1, RelayTimeFunction);
        }

        protected override void GenerateTests(WizGroupBase oGrp)
        {
            // Local to this call, so a group gets at most one combined timing block, created when
            // its first non-null element is reached.
            bool bCombinedTimeTestExists = false;
            foreach (WizElementBase oElement in oGrp.Elements)
            {
                // Null entries in the element list are skipped and produce no worksheet rows,
                // document steps or tests.
                if (oElement == null) continue;

                bool bIsOc = oElement is WizOcElement;

                //Add param tab for element
                WizardHelper.AddToWorksheet(PSRelay.GetSharedRelayWorksheet(WorksheetIndex), null, false);
                // The header row is the ElementID and the localized parameters word between triple
                // dashes, e.g. element P1 with the word Parameters gives ---P1_Parameters---.
                string cellValue = string.Format("---{0}_{1}---", oElement.ElementID, LocalizedStrings.SR.Wiz_Parameters);
                WizardHelper.AddToWorksheet(PSRelay.GetSharedRelayWorksheet(WorksheetIndex), cellValue, false);

                // A ramp drop-off test gets the localized drop-off step name and any other test
                // gets the pickup name; only the document step label changes, and BuildPickupTests
                // runs either way.
                string sStepTestName = oElement.TestInfo.IsRampDropOffTest ? LocalizedStrings.SR.Wiz_DropOff : LocalizedStrings.SR.Wiz_Pickup;
                string sDocumentStepTestName = GetDocumentStepTestName(oElement.ElementID, sStepTestName);

                // The document step is built before the tests it describes, and each later block
                // in this loop follows the same order.
                BuildDocumentStep(sDocumentStepTestName);
                BuildPickupTests(oGrp, oElement);

                // Without combining, each element gets its own TimeFaultSpec labelled with its
                // ElementID, its own characteristic element in that spec, and its own timing
                // tests.
                if (oGrp.IsTimeTestsCombined == false)
                {
                    /* ELEMENT TIMING*/
                    string sLabel = oElement.ElementID;
                    TimeFaultSpec oFaultSpec = CreateTimeFault(oGrp, sLabel);

                    BuildDocumentStep(GetDocumentStepTestName(oElement.ElementID, LocalizedStrings.SR.Wiz_Timing));
                    GenerateCharacteristicElement(oElement, oFaultSpec);
                    SetupCharacteristicElement(oGrp, oFaultSpec, oElement);

                    // The fault name passed here is the same ElementID label given to the fault
                    // spec just created, tying these timing tests to that spec.
                    BuildTimingTests(oGrp, oElement, EWizMethodType.Timed, RelayTimeFunction.Label, sLabel);
                }
                else
                {
                    /* ALL ARE COMBINED INTO ONE TIMING ELEMENT*/
                    if (bCombinedTimeTestExists == false)
                    {
                        // One fault spec receives the characteristic elements of all the group's
                        // elements at once, so later elements in this loop add nothing more to
                        // timing.
                        CreateCombinedTimeTests(oGrp, RelayTimeFunction);
                        bCombinedTimeTestExists = true;
                    }
                }

                // Directional and functional tests apply only to WizOcElement elements, and each
                // helper further checks its own flag before building anything.
                if (bIsOc == true)
                {
                    BuildDirectionalTests(oElement);
                    BuildFunctionalTests(oElement);
                }
            }

        }

        /// <summary>
        /// Handles building directional tests when building Forward/Reverse phase tests.
        /// </summary>
        /// <param name="oElement">The element that the directional tests belong to.</param>
        private void BuildDirectionalTests(WizElementBase oElement)
        {
            // Returns without action for other element types; ParentGroup is then cast to
            // WizOcGroup, so a WizOcElement is expected to sit in a WizOcGroup.
            if (!(oElement is WizOcElement)) return;

            WizOcElement oOcElement = (WizOcElement)oElement;
            WizOcGroup oOcGrp = (WizOcGroup)oElement.ParentGroup;

            // Directional tests depend on the element's own flag, whereas functional tests below
            // depend on the group's IsFunctionalOperation flag.
            if (oOcElement.IsElementDirectional)
            {
                BuildDocumentStep(GetDocumentStepTestName(oElement.ElementID, LocalizedStrings.SR.Wiz_Directional));
                BuildDirectionalTests(oOcGrp, oOcElement);
            }
        }

        /// <summary>
        /// Handles building functional operation tests when building Forward/Reverse phase tests.
        /// </summary>
        /// <param name="oElement">The element that the functional operation tests belong to.</param>
        private void BuildFunctionalTests(WizElementBase oElement)
        {
            if (!(oElement is WizOcElement)) return;
            WizOcElement oOcElement = (WizOcElement)oElement;
            WizOcGroup oOcGrp = (WizOcGroup)oElement.ParentGroup;
            if (oOcGrp.IsFunctionalOperation)
            {
                BuildDocumentStep(GetDocumentStepTestName(oElement.ElementID, LocalizedStrings.SR.Wiz_Functional));
                BuildFunctionalTests(oOcGrp, oOcElement);
            }
        }

        /// <summary>
        /// Builds one test. The method type picks the raw wizard test, and a NONE result creates
        /// nothing. Otherwise a plan test is made, registered with PsTestPlan, named, commented and
        /// handed to a wizard test object. Directional and FunctionalOperation cast the element to
        /// WizOcElement without a check, so they expect one.
        /// </summary>
        protected void CreateOverUnderQtyTests(WizGroupBase oGrp, WizElementBase oElement, EWizFaultPhase ph, EWizMethodType eMethodType, string sRelayFunctionName, string sFaultName, EWizFunctionalDirection eFunctionalDirection, EWizDirectionalBoundary eWizDirectionalBoundary)
        {
            EWizardTest eWizTest = EWizardTest.NONE;

            switch (eMethodType)
            {
                case EWizMethodType.Timed:
                    // Combined timing uses one macro per protection type instead of the element's
                    // own timed test, so every element in the group shares it.
                    eWizTest = (oGrp.IsTimeTestsCombined == false) ? oElement.TimedInfo.RawTest : GetCombinedTimeMacro();
                    break;
                case EWizMethodType.Pickup:
                    eWizTest = oElement.PickupInfo.RawTest;
                    break;
                case EWizMethodType.Directional:
                    WizOcElement oOcElement1 = (WizOcElement)oElement;
                    eWizTest = oOcElement1.DirectionalInfo.RawTest;
                    break;
                case EWizMethodType.FunctionalOperation:
                    WizOcElement oOcElement2 = (WizOcElement)oElement;
                    eWizTest = oOcElement2.FunctionalInfo.RawTest;
                    break;
            }

            // A NONE result, for instance from a RawTest of NONE or from a protection type
            // GetCombinedTimeMacro does not map, adds nothing to the plan.
            if (eWizTest == EWizardTest.NONE)
            {
                return;
            }

            //Add tests to test plan
            ProtectionSuiteTestBase oTest = null;

            //Note: Testers requested that we be able to add as many SSIM tests as neccessary, but we only want 
            //one Generic Response SSIM test. We could start using the Setup Test macro for each element except
            //for the first one. That is where things get complicated, because we have to pass in several parameters
            //including the Function Reference Test, Target Setting and much more that is difficult to get from the
            //Closed Form Export. So a better option seemed to be to create a generic one-size fits all State Simulation
            //test for all names.
            if (eWizTest == EWizardTest.SSIM)
            {
                //We need a unique SSIM test for each element.
                oTest = new StateSimulationTest();
            }
            else
            {
                // Every raw test other than SSIM becomes a generic response test whose macro is
                // converted from the wizard test enum.
                oTest = new GenericResponseTest();
                ((GenericResponseTest)oTest).ProtestMacro = WizardHelper.ConvertWizardTest(eWizTest);
            }

            // The parent plan and change info are set before InitializeNewTest and AddNewTest, and
            // label, comments and flags are set once the test is in the plan.
            oTest.ParentPlan = PsTestPlan;
            oTest.SetChangeInfoForNewTest(Model.ChangedByUserName);
            oTest.InitializeNewTest(PSRelay, null);
            PsTestPlan.AddNewTest(oTest);

            oTest.Label = GetTestName(oGrp, oElement, eWizTest, ph, eMethodType, eFunctionalDirection, eWizDirectionalBoundary);
            oTest.Comments = GetComments(oGrp, oElement, eWizTest, ph, eMethodType, eFunctionalDirection, eWizDirectionalBoundary);
            oTest.IncludeInAutorun.CurrentValue = true;
            oTest.RegulatoryRequired = true;

            // CreateWizardTest may return null; the plan test then keeps its label, comments and
            // flags but gets no generated details.
            WizOverUnderQtyTest oWizTest = CreateWizardTest(oTest, eMethodType);
            if (oWizTest != null)
            {
                oWizTest.InitializeObjects(Model, this, oElement, PSRelay, oTest, ph, sRelayFunctionName, sFaultName, ProtectionFunctionType, WorksheetIndex);
                oWizTest.GenerateTestDetails();
            }

        }

        /// <summary>
        /// Overcurrent, the two frequency types and the two voltage types each map to one combined
        /// timing macro. Any other protection type gives NONE, and then no combined timing tests
        /// are created.
        /// </summary>
        private EWizardTest GetCombinedTimeMacro()
        {
            switch (ProtectionFunctionType)
            {
                case EWizProtectionFunction.Overcurrent:
                    return EWizardTest.TOCPLT;
                case EWizProtectionFunction.Overfrequency:
                case EWizProtectionFunction.Underfrequency:
                    return EWizardTest.TFRPLT;
                case EWizProtectionFunction.Overvoltage:
                case EWizProtectionFunction.Undervoltage:
                    return EWizardTest.TOVPLT;
                default:
                    return EWizardTest.NONE;
            }
        }

        private void CreateCombinedTimeTests(WizGroupBase oGrp, RelayFunctionTime oRelayFunction)
        {
            // The document step is named with the group's RootID rather than an element ID because
            // this timing block covers the whole group.
            BuildDocumentStep(GetDocumentStepTestName(oGrp.RootID, LocalizedStrings.SR.Wiz_CombinedTiming));

            // An empty element list adds only the document step, with no fault spec and no timing
            // tests.
            if (oGrp.Elements.Count > 0)
            {
                string sLabel = LocalizedStrings.SR.Wiz_Combined + oGrp.RootID;
                // A single fault spec, labelled with the localized combined word followed by
                // RootID, receives every element's characteristic element; its label is also the
                // fault name of the timing tests.
                TimeFaultSpec oFaultSpec = CreateTimeFault(oGrp, sLabel);
                WizElementBase oPhaseTestElement = null;

                foreach (WizElementBase oCurrentElement in oGrp.Elements)
                {
                    if (oCurrentElement == null) continue;
                    if (oPhaseTestElement == null) oPhaseTestElement = oCurrentElement;

                    // Each element gets its own pickup and time dial rows in the shared spec's
                    // worksheet, named from its ElementID.
                    GenerateCharacteristicElement(oCurrentElement, oFaultSpec);
                    SetupCharacteristicElement(oGrp, oFaultSpec, oCurrentElement);
                }

                // Fault phases and test info for the combined timing tests are taken from the
                // first non-null element only.

                BuildTimingTests(oGrp, oPhaseTestElement, EWizMethodType.Timed, oRelayFunction.Label, sLabel);
            }
        }

        /// <summary>
        /// Joins three parts with single spaces, e.g. the change-setting word, P1 and Timing give
        /// that word followed by " P1 Timing".
        /// </summary>
        private string GetDocumentStepTestName(string sElementId, string sSubTestName)
        {
            return LocalizedStrings.SR.Wiz_ChangeSetting + " " + sElementId + " " + sSubTestName;
        }

        /// <summary>
        /// Builds "phase idLabel methodPart" with single spaces. Combined timing uses the group's
        /// combined element IDs; otherwise the element's label or ID for the method type is used. A
        /// method type outside the four handled leaves the id label empty.
        /// </summary>
        protected string GetTestName(WizGroupBase oGrp, WizElementBase oElement, EWizardTest eWizRawTest, EWizFaultPhase eFaultPhase, EWizMethodType eMethodType, EWizFunctionalDirection eFunctionalDirection, EWizDirectionalBoundary eDirectionalBoundary)
        {
            string sRetVal = string.Empty;
            // Names pass false here, while GetComments passes true for the same phase.
            string sPhase = GetTestNameAndCommentsPhaseString(eFaultPhase, false);
            string sIdLabel = string.Empty;

            // If combined, don't use the element ID
            if (eMethodType == EWizMethodType.Timed && oGrp.IsTimeTestsCombined == true)
                sIdLabel = GetCombinedElementIDs(oGrp);
            else
            {
                switch (eMethodType)
                {
                    case EWizMethodType.Timed:
                        sIdLabel = oElement.TimingLabelOrId;
                        break;
                    case EWizMethodType.Pickup:
                        sIdLabel = oElement.PickupLabelOrId;
                        break;
                    case EWizMethodType.Directional:
                        sIdLabel = ((WizOcElement)oElement).DirectionalLabelOrId;
                        break;
                    case EWizMethodType.FunctionalOperation:
                        sIdLabel = ((WizOcElement)oElement).FunctionalLabelOrId;
                        break;
                }
            }

            // Append any element choices necessary. Element choices are inserted into rawTest itself
            WizElementTestInfoBase oTestInfo = oElement.TestInfo;
            // Direction and boundary are passed to the helper; they are the only inputs that
            // differ between the Lead and Lag directional tests, or the forward and reverse
            // functional tests, of one phase.
            string sWizTestEnum = WizardHelper.GetWizMethodPartName(oGrp, eWizRawTest, oTestInfo, eMethodType, eFunctionalDirection, eDirectionalBoundary);

            sRetVal = string.Format("{0} {1} {2}", sPhase, sIdLabel, sWizTestEnum);

            return sRetVal;
        }

        /// <summary>
        /// Same layout as GetTestName but with element comments in the middle; combined timing
        /// takes the group's combined comments instead.
        /// </summary>
        protected string GetComments(WizGroupBase oGrp, WizElementBase oElement, EWizardTest eWizRawTest, EWizFaultPhase eFaultPhase, EWizMethodType eMethodType, EWizFunctionalDirection eFunctionalDirection, EWizDirectionalBoundary eWizDirectionalBoundary)
        {
            string sRetVal = string.Empty;
            string sPhase = GetTestNameAndCommentsPhaseString(eFaultPhase, true);
            string sElementComments = string.Empty;

            // If combined, don't use the element comments
            if (eMethodType == EWizMethodType.Timed && oGrp.IsTimeTestsCombined == true)
                sElementComments = GetCombinedElementComments(oGrp);
            else
            {
                switch (eMethodType)
                {
                    case EWizMethodType.Timed:
                        sElementComments = oElement.TimedInfo.Comment;
                        break;
                    case EWizMethodType.Pickup:
                        sElementComments = oElement.PickupInfo.Comment;
                        break;
                    case EWizMethodType.Directional:
                        sElementComments = ((WizOcElement)oElement).DirectionalInfo.Comment;
                        break;
                    case EWizMethodType.FunctionalOperation:
                        sElementComments = ((WizOcElement)oElement).FunctionalInfo.Comment;
                        break;
                }
            }

            // Append any element choices necessary. Element choices are inserted into rawTest itself
            WizElementTestInfoBase oTestInfo = oElement.TestInfo;
            string sWizTestEnum = WizardHelper.GetWizMethodPartName(oGrp, eWizRawTest, oTestInfo, eMethodType, eFunctionalDirection, eWizDirectionalBoundary);

            // Empty element comments drop the middle part, giving "phase methodPart" without a
            // doubled space.
            if (!string.IsNullOrEmpty(sElementComments))
            {
                sRetVal = string.Format("{0} {1} {2}", sPhase, sElementComments, sWizTestEnum);
            }
            else
            {
                sRetVal = string.Format("{0} {1}", sPhase, sWizTestEnum);
            }

            return sRetVal;
        }

        /// <summary>
        /// Fault phases come from the timed method info; each phase gives one test with no
        /// functional direction and the Lead boundary. The loop reads each enum value as int and
        /// casts it back.
        /// </summary>
        private void BuildTimingTests(WizGroupBase oGrp, WizElementBase oElement, EWizMethodType eMethodType, string sRelayFunctionName, string sFaultName)
        {
            EWizFaultPhase[] aiFaultPhases = WizardHelper.GetWizMethodInfo(oGrp,oElement, EWizMethodType.Timed, false).SelectedFaultPhases;
            foreach (int ph in aiFaultPhases)
            {
                CreateOverUnderQtyTests(oGrp, oElement, (EWizFaultPhase)ph, eMethodType, sRelayFunctionName, sFaultName, EWizFunctionalDirection.None, EWizDirectionalBoundary.Lead);
            }
        }

        private void BuildPickupTests(WizGroupBase oGrp, WizElementBase oElement)
        {
            // Pickup tests use the element's pickup fault phases and pass empty relay function and
            // fault names, since no time fault spec is created for them.
            EWizFaultPhase[] selectedFaults = oElement.PickupInfo.SelectedFaultPhases;
            foreach (int ph in selectedFaults)
            {
                CreateOverUnderQtyTests(oGrp, oElement, (EWizFaultPhase)ph, EWizMethodType.Pickup, "", "", EWizFunctionalDirection.None, EWizDirectionalBoundary.Lead);
            }
        }

        private void BuildDirectionalTests(WizGroupBase oGrp, WizElementBase oElement)
        {
            WizOcElement oOcElement = (WizOcElement)oElement;
            // SSIM directional tests come in pairs, a Lead test then a Lag test for each selected
            // phase, so three phases give six tests; other raw tests give one Lead test per phase.
            bool bIsSsim = (oOcElement.DirectionalInfo.RawTest == EWizardTest.SSIM);
            EWizFaultPhase[] selectedFaults = oOcElement.DirectionalInfo.SelectedFaultPhases;
            foreach (int ph in selectedFaults)
            {
                CreateOverUnderQtyTests(oGrp, oElement, (EWizFaultPhase)ph, EWizMethodType.Directional, "","", EWizFunctionalDirection.None, EWizDirectionalBoundary.Lead);
                if (bIsSsim)
                {
                    CreateOverUnderQtyTests(oGrp, oElement, (EWizFaultPhase)ph, EWizMethodType.Directional, "", "", EWizFunctionalDirection.None, EWizDirectionalBoundary.Lag);
                }
            }
        }

        private void BuildFunctionalTests(WizGroupBase oGrp, WizElementBase oElement)
        {
            // These casts assume a WizOcGroup and WizOcElement, which the single-argument
            // BuildFunctionalTests checks or casts before calling here.
            WizOcGroup group = (WizOcGroup) oGrp;
            WizOcElement element = (WizOcElement) oElement;
            EWizMethodType methodType = EWizMethodType.FunctionalOperation;
            
            //No Direction
            if(!group.IsForward && !group.IsReverse)
            {
                EWizFaultPhase[] selectedFaults = element.FunctionalInfo.SelectedFaultPhases;
                foreach (int ph in selectedFaults)
                {
                    CreateOverUnderQtyTests(oGrp, oElement, (EWizFaultPhase)ph, methodType, "", "", EWizFunctionalDirection.None, EWizDirectionalBoundary.Lead);
                }
            }
            
            //Forward Direction
            if(group.IsForward)
            {
                EWizFaultPhase[] selectedFaultsF = element.FunctionalInfo.SelectedFaultPhases;
                foreach (int phF in selectedFaultsF)
                {
                    CreateOverUnderQtyTests(oGrp, oElement, (EWizFaultPhase)phF, methodType, "", "", EWizFunctionalDirection.Foward, EWizDirectionalBoundary.Lead);
                }
            }

            //Reverse Direction
            if(group.IsReverse)
            {
                EWizFaultPhase[] selectedFaultsR = element.FunctionalInfo.SelectedFaultPhases;
                foreach (int phR in selectedFaultsR)
                {
                    CreateOverUnderQtyTests(oGrp, oElement, (EWizFaultPhase)phR, methodType, "", "", EWizFunctionalDirection.Reverse, EWizDirectionalBoundary.Lead);
                }
            }
        }

        /// <summary>
        /// Tries numbered names from 1 upward until one is unused, e.g. if the names for 1 and 2
        /// are already relay function labels, it returns the name for 3.
        /// </summary>
        private string GetTimeFunctionName()
        {
            int iStart = 1;
            string sRetVal = string.Empty;
            do
            {
                sRetVal = LocalizedStrings.SR.Wiz_TimeFunctionName(iStart++);
            } while (FunctionNameInUse(sRetVal));

            return sRetVal;
        }

        private bool FunctionNameInUse(string sName)
        {
            // Exact, case-sensitive label comparison across every relay function.
            foreach (DeviceFunctionBase oFunction in PSRelay.Functions)
            {
                if (oFunction.Label == sName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates or reuses the element's time characteristic element and writes the
        /// characteristic reference into the worksheet, also as a relay protection setting when a
        /// setting name exists. It then points the characteristic reference at that symbol. Nothing
        /// happens when the test info has no characteristic.
        /// </summary>
        private void GenerateCharacteristicElement(WizElementBase oElement, TimeFaultSpec oFaultSpec)
        {
            WizElementTestInfoBase oTestInfo = oElement.TestInfo;
            TimeCharacteristic oCharacteristic = oTestInfo.CharacteristicProp.Characteristic;
            if (oCharacteristic == null) return;

            //Handle the All Faults fault type
            if (ProtectionFunctionType == EWizProtectionFunction.Overcurrent)
            {
                // Overcurrent replaces the group fault type that CreateTimeFault set, so the whole
                // spec covers all faults.
                oFaultSpec.FaultType = EFaultType.AllFaults;
            }

            TimeCharacteristicElement oCharElement = null;
            // A new element goes into this spec's under or over list depending on
            // TimedInfo.IsUnder; an existing one is reused as it is and is not added to this
            // spec's lists.
            if (oElement.CharacteristicElement == null)
            {
                oCharElement = new TimeCharacteristicElement();
                if (oElement.TimedInfo.IsUnder) oFaultSpec.UnderTimeElements.Add(oCharElement);
                else oFaultSpec.OverTimeElements.Add(oCharElement);

                oCharElement.ParentSpec = oFaultSpec;
                oCharElement.InitializeDefaults(oFaultSpec);
                oElement.CharacteristicElement = oCharElement;
            }
            else
            {
                oCharElement = oElement.CharacteristicElement;
            }

            oCharElement.Label = oElement.ElementID;

            string sSymbol = oTestInfo.CharacteristicProp.GetSymbol(oElement.ElementID);
            string sSettingName = oTestInfo.CharacteristicProp.SettingName;
            // With a setting name, the worksheet row refers to the protection setting holding the
            // reference string; without one, the reference string is written into the row
            // directly.
            if (!string.IsNullOrEmpty(sSettingName))
            {
                WizardHelper.AddToRelayProtectionSettings(PSRelay, sSettingName, oCharacteristic.ReferenceString, oTestInfo.CharacteristicProp.Comment);
                WizardHelper.AddToWorksheet(PSRelay.GetSharedRelayWorksheet(WorksheetIndex), sSymbol, string.Empty, sSettingName, oTestInfo.CharacteristicProp.Comment, true);
            }
            else
            {
                WizardHelper.AddToWorksheet(PSRelay.GetSharedRelayWorksheet(WorksheetIndex), sSymbol, oCharacteristic.ReferenceString, string.Empty, oTestInfo.CharacteristicProp.Comment, true);
            }

            // The reference is a formula naming the worksheet symbol, so the characteristic
            // follows that row; UpdateCharacteristic runs after the family is set.
            oCharElement.CharacteristicReference.InvariantFormula = sSymbol;
            oCharElement.Family = oCharacteristic.Family;
            oCharElement.UpdateCharacteristic();

        }

        /// <summary>
        /// Adds the new spec to RelayTimeFunction, so InitializeRelayFunction must have run first;
        /// the spec starts with the group's fault type and the given label.
        /// </summary>
        private TimeFaultSpec CreateTimeFault(WizGroupBase oGrp, string sLabel)
        {
            TimeFaultSpec oFaultSpec = new TimeFaultSpec();
            oFaultSpec.FaultType = oGrp.FaultType;
            oFaultSpec.Label = sLabel;
            RelayTimeFunction.AddNewFault(oFaultSpec);
            return oFaultSpec;
        }

        private void SetupCharacteristicElement(WizGroupBase oGrp, TimeFaultSpec oFaultSpec, WizElementBase oElement)
        {
            // Elements without a characteristic element, such as those whose test info had no
            // characteristic, get no pickup or time dial rows.
            if (oElement.CharacteristicElement == null) return;

            TimeCharacteristicElement oCharElement = oElement.CharacteristicElement;
            // Row names derive from the ElementID, e.g. P1 gives P1Pickup and P1TimeDial, and the
            // characteristic's pickup and time dial settings reference these rows.
            string sPickupFormula = oElement.ElementID + "Pickup";
            string sTimeDialSetting = oElement.ElementID + "TimeDial";
            string sTimeDialUnits = string.Empty;
            string sRelayFunctionPickupFormula = GetRelayFunctionPickupFormula(oElement.TestInfo, oElement);
            string sTimeDialFormula = GetTimeDialFormula(oGrp, oElement.TestInfo, oElement);

            // The additional time formula comes from the test info, converted by the helper for
            // the model's time units and nominal frequency, and those units are recorded with it.
            oCharElement.AdditionalTime.InvariantFormula = WizardHelper.GetSymbolByTimeUnits(oElement.TestInfo.AdditionalTime, oElement, Model.NominalFrequency.PropertyID, Model.TimeUnits);
            oCharElement.AdditionalTime.FormulaUnits = Model.TimeUnits;

            if (WizardHelper.IsInverseElementType(oElement))
            {
                SetMinTimeAndTripTimeInCharacteristicElement(oElement, oCharElement);
            }
            else
            {
                // Definite elements get zero minimum and maximum trip times, and their time dial
                // row carries the model's time units; inverse elements leave those units empty.
                oCharElement.DefiniteMinimumTime.CurrentValue = 0;
                oCharElement.MaximumTripTime.CurrentValue = 0;
                sTimeDialUnits = CysaRo.CysaRo.Localizer.EnumString(typeof(EDisplayUnitsTime), Model.TimeUnits);
            }

            WizardHelper.AddToWorksheet(oFaultSpec.Worksheet, sPickupFormula, string.Empty, sRelayFunctionPickupFormula, WizardHelper.GetAmplitudeUnit(ProtectionFunctionType), true);
            WizardHelper.AddToWorksheet(oFaultSpec.Worksheet, sTimeDialSetting, string.Empty, sTimeDialFormula, sTimeDialUnits, true);

            oCharElement.CharacteristicMultiplier.CurrentValue = 1;
            string sCharElement = sTimeDialSetting;
            // When the model's time units are not seconds, the time dial setting wraps the row
            // symbol in a conversion to seconds; in seconds, it uses the symbol directly.
            if (Model.TimeUnits != EDisplayUnitsTime.Seconds) sCharElement = WizardHelper.GetSymbolByTimeUnits(sTimeDialSetting, Model.NominalFrequency.PropertyID, Model.TimeUnits, EDisplayUnitsTime.Seconds);
            oCharElement.TimeDialSetting.InvariantFormula = sCharElement;
            oCharElement.PickupSetting.InvariantFormula = sPickupFormula;
        }

        /// <summary>
        /// Builds the pickup row formula from the target setting symbol, based on whether the
        /// protection is voltage, current or frequency and on the group's setting units for that
        /// kind. Disabled units, or a kind none of the checks accept, give an empty formula.
        /// </summary>
        private string GetRelayFunctionPickupFormula(WizElementTestInfoBase oTestInfo, WizElementBase oElement)
        {
            string sRetVal = string.Empty;

            WizGroupBase oGrp = oElement.ParentGroup;

            string sCtVtSymbol = WizardHelper.GetCTVTLabel(oGrp.InputConfig, WizardHelper.GetNominalQuantityPropertyId(Model, oGrp));
            string sTargetSettingFormula = oTestInfo.TargetSetting.GetSymbol(oElement.ElementID);

            if (WizardHelper.IsProtectionFunctionVoltage(this.ProtectionFunctionType))
            {
                switch (oGrp.SettingUnitsV)
                {
                    case EWizTestUnitsV.VLL:
                    case EWizTestUnitsV.VLN:
                        sRetVal = GetPickupFormulaValue(sTargetSettingFormula, oGrp);
                        break;
                    case EWizTestUnitsV.PU:
                        sRetVal = GetPickupFormulaPU(sTargetSettingFormula, sCtVtSymbol);
                        break;
                    case EWizTestUnitsV.Percent:
                        sRetVal = GetPickupFormulaPercent(sTargetSettingFormula, sCtVtSymbol);
                        break;
                    case EWizTestUnitsV.Disabled:
                        sRetVal = string.Empty;
                        break;
                }
            }
            else if (WizardHelper.IsProtectionFunctionCurrent(ProtectionFunctionType))
            {
                switch (oGrp.SettingUnitsC)
                {
                    case EWizTestUnitsC.A:
                        sRetVal = GetPickupFormulaValue(sTargetSettingFormula, oGrp);
                        break;
                    case EWizTestUnitsC.PU:
                        sRetVal = GetPickupFormulaPU(sTargetSettingFormula, sCtVtSymbol);
                        break;
                    case EWizTestUnitsC.Percent:
                        sRetVal = GetPickupFormulaPercent(sTargetSettingFormula, sCtVtSymbol);
                        break;
                    case EWizTestUnitsC.Disabled:
                        sRetVal = string.Empty;
                        break;
                }
            }
            else if (WizardHelper.IsProtectionFunctionFrequency(ProtectionFunctionType))
            {
                switch (oGrp.SettingUnitsF)
                {
                    case EWizTestUnitsF.Hz:
                        sRetVal = GetPickupFormulaValue(sTargetSettingFormula, oGrp);
                        break;
                    case EWizTestUnitsF.PU:
                        sRetVal = GetPickupFormulaPU(sTargetSettingFormula, sCtVtSymbol);
                        break;
                    case EWizTestUnitsF.Percent:
                        sRetVal = GetPickupFormulaPercent(sTargetSettingFormula, sCtVtSymbol);
                        break;
                    case EWizTestUnitsF.Disabled:
                        sRetVal = string.Empty;
                        break;
                }
            }

            return sRetVal;
        }

        /// <summary>
        /// Per-unit target times the CT/VT symbol, or times nominal frequency for frequency
        /// protection, rounded to three places; e.g. 1.1 on a base that evaluates to 120 gives 132.
        /// </summary>
        private string GetPickupFormulaPU(string sTarget, string sCtVtSymbol)
        {
            if (WizardHelper.IsProtectionFunctionFrequency(ProtectionFunctionType))
            {
                return string.Format("Round({0}*{1},3)", sTarget, this.Model.NominalFrequency.PropertyID);
            }
            else
            {
                return string.Format("Round({0}*{1},3)", sTarget, sCtVtSymbol);
            }
        }

        /// <summary>
        /// Same as per-unit with a division by 100, e.g. a target of 110 percent on a base of 120
        /// gives 132.
        /// </summary>
        private string GetPickupFormulaPercent(string sTarget, string sCtVtSymbol)
        {
            if (WizardHelper.IsProtectionFunctionFrequency(ProtectionFunctionType))
            {
                return string.Format("Round({0}*{1}/100,3)", sTarget, this.Model.NominalFrequency.PropertyID);
            }
            else
            {
                return string.Format("Round({0}*{1}/100,3)", sTarget, sCtVtSymbol);
            }
        }


        /// <summary>
        /// The target passes through rounded to three places, except in WizOvGroup or WizUvGroup
        /// groups set in VLL, where it is divided by sqrt(3); e.g. 120 gives 69.282.
        /// </summary>
        private string GetPickupFormulaValue(string sTarget, WizGroupBase oGroup)
        {
            if (oGroup is WizOvGroup || oGroup is WizUvGroup)
            {
                if (oGroup.SettingUnitsV == EWizTestUnitsV.VLL)
                {
                    return string.Format("Round({0}/sqrt(3),3)", sTarget);
                }
            }

            return string.Format("Round({0},3)", sTarget);
        }


        /// <summary>
        /// Supplies the relay function type for InitializeRelayFunction; protection types not
        /// listed stay None.
        /// </summary>
        private EFunctionType GetFunctionType()
        {
            EFunctionType eFunctionType = EFunctionType.None;
            switch (ProtectionFunctionType)
            {
                case EWizProtectionFunction.Overcurrent:
                    eFunctionType = EFunctionType.Current;
                    break;
                case EWizProtectionFunction.Overvoltage:
                case EWizProtectionFunction.Undervoltage:
                    eFunctionType = EFunctionType.Voltage;
                    break;
                case EWizProtectionFunction.Overfrequency:
                case EWizProtectionFunction.Underfrequency:
                    eFunctionType = EFunctionType.Frequency;
                    break;
            }

            return eFunctionType;
        }
    }
}
