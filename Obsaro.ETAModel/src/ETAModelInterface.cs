using System;
using System.IO;
using System.Xml.Serialization;

using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.Util;
using PowerETAManagedIntf;
using Obsaro.FormulaEngine;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Base class for input and setup of system represented transient simulation.
    /// Classes derived from this model are responsible for storing fault and CB switching conditions.
    /// </summary>
    public abstract class EtaModelInterface
        : IFormulaOwner
    {
        /// <summary>
        /// public reference to model input
        /// </summary>
        [XmlIgnore]
        public ETAModelInput m_oModelInput;

        /// <summary>
        /// Replaced by a fresh instance at the start of every RunAnalysis call, so state from an
        /// earlier run is not reused.
        /// </summary>
        protected PowerETAModeling m_oEtaDllWrapper;
        /// <summary>
        /// Set by derived models during setup; they size the result arrays and how many outputs are
        /// read back from the engine.
        /// </summary>
        protected int m_icEnabledCTcount;
        protected int m_icEnabledVTcount;
        protected int m_icEnabledCVTcount;

        public EtaModelInterface()
        {
            // Initialize the wrapper
            m_oEtaDllWrapper = new PowerETAModeling();

            // Initialize the input collections with current objects sizes
            m_oModelInput = new ETAModelInput();
            // System and switch data exist from construction because SetupModelConfiguration fills
            // SystemData counts before the other collections are created.
            m_oModelInput.SystemData = new EtaSystem();
            m_oModelInput.SwitchData = new EtaSwitch();
        }

        public virtual void SetContext(FormulaContext oContext)
        {
            // Gives the pre-fault duration formula the same context as the rest of the model so it
            // evaluates consistently.
            FormulaContextSupport.SetContexts(oContext, PreFaultDuration_s);
        }

        private FormulaHolderTime m_oPreFaultDuration = new FormulaHolderTime("PreFaultDuration", EDisplayUnitsTime.Seconds);

        /// <summary>
        /// Prefault Duration in seconds
        /// </summary>
        [XmlElement("prefault-duration-sec")]
        public FormulaHolderTime PreFaultDuration_s
        {
            get
            {
                return m_oPreFaultDuration;
            }
            set
            {
                // Copies into the existing holder rather than replacing it, so the instance
                // registered with the formula context stays the same.
                m_oPreFaultDuration.CopyFrom(value);
            }
        }

        /// <summary>
        /// number of Enabld CTs
        /// </summary>
        public int EnabledCTs
        {
            get { return m_icEnabledCTcount; }
        }

        /// <summary>
        /// number of Enabld VTs
        /// </summary>
        public int EnabledVTs
        {
            get { return m_icEnabledVTcount; }
        }

        /// <summary>
        /// number of Enabld CVTs
        /// </summary>
        public int EnabledCVTs
        {
            get { return m_icEnabledCVTcount; }
        }

        /// <summary>
        /// Total number of CTs
        /// </summary>
        private int m_icCTcount { set; get; }
        /// <summary>
        /// Total number of VTs plus CVTs
        /// </summary>
        private int m_icVTcount { set; get; }
        /// <summary>
        /// Total number of CVTs
        /// </summary>
        private int m_icCVTcount { set; get; }

        /// <summary>
        /// Triggers the transient simulation
        /// </summary>
        public TransientAnalysisResults RunAnalysis(double dNominalFrequency)
        {
            // Initialize the wrapper
            m_oEtaDllWrapper = new PowerETAModeling();

            // Load the PowerETA.dll at run-time
            m_oEtaDllWrapper.LoadPowerETA();

            // Method to be implemented in each model-> Setup the system configuration
            SetupModelConfiguration();

            // Read only after SetupModelConfiguration, because that step is what sets these
            // totals.
            m_icCTcount   = m_oModelInput.SystemData.NoOfCTs;
            m_icVTcount   = m_oModelInput.SystemData.NoOfVTs;
            m_icCVTcount  = m_oModelInput.SystemData.NoOfCVTs;
            
            // Initialize the input collections with new object sizes
            EtaSystem oSystemData = m_oModelInput.SystemData;

            // Every collection is rebuilt from the counts just configured, so SetupETAModel must
            // fill exactly these sizes; a count that disagrees with the entries added leaves empty
            // slots or overflows.
            m_oModelInput.SourceData                = new EtaSourceCollection(oSystemData.NoOfSources);
            m_oModelInput.LoadData                  = new EtaLoadCollection(oSystemData.NoOfLoads);
            m_oModelInput.SyncGeneratorData         = new EtaSynchronousGeneratorCollection(oSystemData.NoOfSyncGenerators);
            m_oModelInput.MagBranchData             = new EtaMagBranchCollection(oSystemData.NoOfMagBranch);
            m_oModelInput.CircuitBreakerData        = new EtaCircuitBreakerCollection(oSystemData.NoOfCBs);
            m_oModelInput.TwoWindingTransformerData = new Eta2XformerCollection(oSystemData.NoOfTwoWdgTfr);
            m_oModelInput.ThreeWindingTransformerData = new Eta3XformerCollection(oSystemData.NoOfThreeWdgTfr);
            m_oModelInput.SingleTransmissionLineData  = new EtaSingleTransLineCollection(oSystemData.NoOfSCktTLine);
            m_oModelInput.ThreeTerminalLineData     = new EtaThreeTerminalLineCollection(oSystemData.NoOf3terminalLine);
            m_oModelInput.DoubleTransmissionLineData = new EtaDoubleTransLineCollection(oSystemData.NoOfDCktTLine);
            m_oModelInput.CurrentTransformerData    = new EtaCTCollection(oSystemData.NoOfCTs);
            m_oModelInput.VoltageTransformerData    = new EtaVTCollection(oSystemData.NoOfVTs);
            m_oModelInput.CapVoltageTransformerData = new EtaCVTCollection(oSystemData.NoOfCVTs);
            m_oModelInput.ConstantFaultData         = new EtaConstFaultCollection(oSystemData.NoOfFaults);
            
            // Method to be implemented in each model-> Setup the transformation model
            SetupETAModel(dNominalFrequency);

            // Validate if the user requested PSM compatible model
            if (Environment.CommandLine.Contains(" -PSMXML", StringComparison.OrdinalIgnoreCase))
            {
                // Execute the GALLEDOR in PSM mode
                m_oModelInput.SystemData.Flags = 1u;
            }

            // Reference for new results to be loaded
            m_oModelInput.SystemData.MaxBusNo = m_oModelInput.SystemData.NoOfBus;
            // Sample rate is the inverse of the record step, e.g. a step of 0.001 s gives 1000
            // samples per second; with a 0.25 s simulation that is 250 samples.
            int samples = GetSampleCount((1.0 / m_oModelInput.SystemData.RecordTimeStep));
            // Result arrays use the enabled counts, not the totals, since only enabled
            // transformers produce output.
            TransientAnalysisResults oResults = new TransientAnalysisResults(samples, m_icEnabledCTcount, m_icEnabledVTcount,m_icEnabledCVTcount);
            try
            {
                int li_Ret; // to store return values
                // Now pass the input collections to the PowerETA.dll and perform the analysis
                Exception oEx = null;
                // Collections are passed in a fixed order and the chain stops at the first nonzero
                // return; the failing code is kept in Data["Error"] so callers can tell which
                // value the engine rejected.
                if ((li_Ret = m_oModelInput.SystemData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.BusData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.SourceData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.LoadData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.MagBranchData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.SyncGeneratorData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.CircuitBreakerData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.TwoWindingTransformerData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.ThreeWindingTransformerData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.SingleTransmissionLineData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.ThreeTerminalLineData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.DoubleTransmissionLineData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.CurrentTransformerData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.VoltageTransformerData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.CapVoltageTransformerData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.ConstantFaultData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }
                else if ((li_Ret = m_oModelInput.SwitchData.CopyIntoGalledorDll(m_oEtaDllWrapper)) != 0)
                {
                    oEx = new GALLEDORArgumentOutOfRangeException();
                    oEx.Data["Error"] = li_Ret;
                }

                // Throwing here rather than inside the chain lets the catch below release the
                // engine state in one place.
                if (oEx != null)
                {
                    throw oEx;
                }

                // The model is saved only after all inputs were accepted, so the file always
                // describes a complete input set.
                if (Environment.CommandLine.Contains(" -PSMXML", StringComparison.OrdinalIgnoreCase))
                {
                    // Save model in XML inside user directory for debuging purposes
                    XmlSerializeInputs();
                }

                // Get the PowerETA wrapper to run the analysis and return the results
                string sUserDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // A nonzero return means the engine ran but failed; it is reported with a
                // different exception type than an input rejection.
                if ((li_Ret = m_oEtaDllWrapper.ExecutePowerETA(sUserDir)) != 0)
                {
                    oEx = new GALLEDOREngineException();
                    oEx.Data["Error"] = li_Ret;
                    throw oEx;
                }

                GetResultsFromDLL(ref oResults);
                
                // Engine memory is released on success and again in the catch, so it is freed on
                // every path that reached this block.
                m_oEtaDllWrapper.ClearPowerETA();
            }
            catch (Exception ex)
            {
                m_oEtaDllWrapper.ClearPowerETA();
                // Rethrowing the caught variable resets the stack trace to this point.
                throw ex;
            }

            return oResults;
        }

        /// <summary>
        /// Returns the maximum number of samples in the output data based on a sample rate
        /// </summary>
        /// <param name="dSampleRate">Sample rate (samples per second)</param>
        /// <returns>Maximum number of samples in the output data. </returns>
        public int GetSampleCount(double dSampleRate)
        {
            // Rounds up so a partial last interval still gets a sample, e.g. 0.2505 s at 1000 per
            // second gives 251.
            return (int)Math.Ceiling(m_oModelInput.SystemData.MaxSimTime * dSampleRate);
        }

        public void GetResultsFromDLL(ref TransientAnalysisResults oResults)
        {
            // Each transformer type is read only when enabled ones exist, so the engine is never
            // asked for an empty array.
            if (m_icEnabledCTcount > 0)
            {
                PSCTOutput[] CT_Out = new PSCTOutput[m_icEnabledCTcount];
                m_oEtaDllWrapper.GetCTOutPutData(CT_Out);
                for (int i1 = 0; i1 < m_icEnabledCTcount; i1++)
                {
                    PSCTOutput oCTSingle = CT_Out[i1];
                    oResults.m_aoCTResults[i1].TransformerNum = oCTSingle.nCTNo;
                    // Copies m_icSamples values per phase; the engine output must hold at least
                    // that many or indexing fails.
                    for (int i2 = 0; i2 < oResults.m_icSamples; i2++)
                    {
                        PSOutputData oCTSampleData = oCTSingle.CTOutputData[i2];
                        oResults.m_aoCTResults[i1].A[i2] = oCTSampleData.dPhaseA;
                        oResults.m_aoCTResults[i1].B[i2] = oCTSampleData.dPhaseB;
                        oResults.m_aoCTResults[i1].C[i2] = oCTSampleData.dPhaseC;
                        oResults.m_aoCTResults[i1].N[i2] = oCTSampleData.dPhaseN;
                    }
                }
            }

            // CVTs are read before VTs; each uses its own array, so the order does not mix their
            // results.
            if (m_icEnabledCVTcount > 0)
            {
                PSCVTOutput[] CVT_Out = new PSCVTOutput[m_icEnabledCVTcount];
                m_oEtaDllWrapper.GetCVTOutPutData(CVT_Out);
                for (int i1 = 0; i1 < m_icEnabledCVTcount; i1++)
                {
                    PSCVTOutput oCVTSingle = CVT_Out[i1];
                    oResults.m_aoCVTResults[i1].TransformerNum = oCVTSingle.nCVTNo;
                    for (int i2 = 0; i2 < oResults.m_icSamples; i2++)
                    {
                        PSOutputData oCVTSampleData = oCVTSingle.CVTOutputData[i2];
                        oResults.m_aoCVTResults[i1].A[i2] = oCVTSampleData.dPhaseA;
                        oResults.m_aoCVTResults[i1].B[i2] = oCVTSampleData.dPhaseB;
                        oResults.m_aoCVTResults[i1].C[i2] = oCVTSampleData.dPhaseC;
                        oResults.m_aoCVTResults[i1].N[i2] = oCVTSampleData.dPhaseN;
                    }
                }
            }

            if (m_icEnabledVTcount > 0)
            {
                PSVTOutput[] VT_Out = new PSVTOutput[m_icEnabledVTcount];
                m_oEtaDllWrapper.GetVTOutPutData(VT_Out);
                for (int i1 = 0; i1 < m_icEnabledVTcount; i1++)
                {
                    PSVTOutput oVTSingle = VT_Out[i1];
                    oResults.m_aoVTResults[i1].TransformerNum = oVTSingle.nVTNo;
                    for (int i2 = 0; i2 < oResults.m_icSamples; i2++)
                    {
                        PSOutputData oVTSampleData = oVTSingle.VTOutputData[i2];
                        oResults.m_aoVTResults[i1].A[i2] = oVTSampleData.dPhaseA;
                        oResults.m_aoVTResults[i1].B[i2] = oVTSampleData.dPhaseB;
                        oResults.m_aoVTResults[i1].C[i2] = oVTSampleData.dPhaseC;
                        oResults.m_aoVTResults[i1].N[i2] = oVTSampleData.dPhaseN;
                    }
                }
            }
        }

        /// <summary>
        /// Once per ETA model, we need to set the configuration (SetupModelConfiguration)
        /// </summary>
        protected abstract void SetupModelConfiguration();

        /// <summary>
        /// We have a base implemantation where we assume the class has an active list of
        /// sources, lines, 2x3xtransformers and loads.  In cases where the model required 
        /// additional configuration some functions could be redefined (AbstractPowerSystemModel)
        /// </summary>
        protected abstract void SetupETAModel(double dNominalFrequency);

        /// <summary>
        /// Serialize the input data structure to Xml file
        /// </summary>
        private void XmlSerializeInputs()
        {
            // The file name comes from ToString, so by default each model type writes to its own
            // file and repeated runs overwrite it.
            using (StreamWriter w = new StreamWriter(FileHelper.DefaultPersonalLogsFolder + "\\" + this.ToString() + ".xml"))
            {
                XmlSerializer x = new XmlSerializer(typeof(ETAModelInput));
                x.Serialize(w, m_oModelInput);
                w.Close();
            }

        }

        /// <summary>
        /// For impedances modeled as SOURCE, we need to inform GALLEDOR.dll its value on the secondary side, given a CT, and possibly a VT turns ratio.
        /// This is the case for massive transmission class ModelBuilders.  We would feed them with actual secondary impedance
        /// given an instrument tranformer ratio, defined in the site. 
        /// </summary>
        public virtual PriSecConverter ImpedanceConverter
        {
            // Ignored here; only models that feed secondary-side impedances override it.
            set { }
        }
    }
}
