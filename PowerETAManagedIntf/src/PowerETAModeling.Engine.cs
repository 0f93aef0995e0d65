using System;
using System.Reflection;
using System.Runtime.InteropServices;
using PowerETA;

namespace PowerETAManagedIntf
{
    /// <summary>
    /// Hands the managed input records to the engine as native records, runs it, and returns the
    /// outputs of the instrument transformers in service.
    /// </summary>
    public partial class PowerETAModeling
    {
        /// <summary>
        /// Returned by a Set call that comes before SetPSSystemData or whose number of records
        /// differs from the system data's count for that element.
        /// </summary>
        private const int ERR_RECORD_COUNT = 5;

        private unsafe double* m_pCTOutput, m_pVTOutput, m_pCVTOutput;
        private int m_nSamples;

        public unsafe void LoadPowerETA()
        {
            if (m_hPowerETALib == null)
            {
                m_hPowerETALib = PowerETAEngine.Load();
            }
        }

        /// <summary>
        /// Runs the engine on the records set so far; 0 on success, else the engine's error code.
        /// The stand-in engine writes no files, so the user folder is not used.
        /// </summary>
        public unsafe int ExecutePowerETA(string sUserDir)
        {
            if (m_pPSSystemData != null)
            {
                m_nSamples = PowerETAEngine.GetSampleCount(m_pPSSystemData);
                m_nNoOfActualCTs = m_nNoOfActualVTs = m_nNoOfActualCVTs = 0;
                for (int i = 0; m_pPSCTData != null && i < m_pPSSystemData->nNoOfCTs; i++)
                    m_nNoOfActualCTs += m_pPSCTData[i].bOpStatus ? 1 : 0;
                for (int i = 0; m_pPSVTData != null && i < m_pPSSystemData->nNoOfVTs; i++)
                    m_nNoOfActualVTs += m_pPSVTData[i].bOpStatus ? 1 : 0;
                for (int i = 0; m_pPSCVTData != null && i < m_pPSSystemData->nNoOfCVTs; i++)
                    m_nNoOfActualCVTs += m_pPSCVTData[i].bOpStatus ? 1 : 0;
                Release(ref m_pCTOutput);
                Release(ref m_pVTOutput);
                Release(ref m_pCVTOutput);
                m_pCTOutput = Allocate<double>(m_nNoOfActualCTs * m_nSamples * 4);
                m_pVTOutput = Allocate<double>(m_nNoOfActualVTs * m_nSamples * 4);
                m_pCVTOutput = Allocate<double>(m_nNoOfActualCVTs * m_nSamples * 4);
            }
            return PowerETAEngine.Execute(m_hPowerETALib, m_pPSSystemData, m_pPSBusData, m_pPSSourceData, m_pPSGeneratorData,
                m_pPSLoadData, m_pPSCircuitBreakerData, m_pPSTwoWdgTfrData, m_pPSThreeWdgTfrData, m_pPSSCktTLineData,
                m_pPSThreeTerminalLineData, m_pPSDCktTLineData, m_pPSCTData, m_pPSVTData, m_pPSCVTData, m_pPSConstFaultData,
                m_pCTOutput, m_pVTOutput, m_pCVTOutput);
        }

        /// <summary>
        /// Frees every native record and output and unloads the engine; safe to call again.
        /// </summary>
        public unsafe void ClearPowerETA()
        {
            Release(ref m_pPSSystemData);
            Release(ref m_pPSSwitchData);
            Release(ref m_pPSBusData);
            Release(ref m_pPSSourceData);
            Release(ref m_pPSLoadData);
            Release(ref m_pPSMagBranchData);
            Release(ref m_pPSGeneratorData);
            Release(ref m_pPSCircuitBreakerData);
            Release(ref m_pPSTwoWdgTfrData);
            Release(ref m_pPSThreeWdgTfrData);
            Release(ref m_pPSSCktTLineData);
            Release(ref m_pPSThreeTerminalLineData);
            Release(ref m_pPSDCktTLineData);
            Release(ref m_pPSCTData);
            Release(ref m_pPSVTData);
            Release(ref m_pPSCVTData);
            Release(ref m_pPSConstFaultData);
            Release(ref m_pPSAVRData);
            Release(ref m_pPSGovernorData);
            Release(ref m_pCTOutput);
            Release(ref m_pVTOutput);
            Release(ref m_pCVTOutput);
            if (m_hPowerETALib != null)
            {
                PowerETAEngine.Free(m_hPowerETALib);
                m_hPowerETALib = null;
            }
        }

        public unsafe int SetPSSystemData(PSSystemData oData)
        {
            Release(ref m_pPSSystemData);
            m_pPSSystemData = Allocate<sPSSystemData>(1);
            *m_pPSSystemData = ToNative<sPSSystemData>(oData);
            return 0;
        }

        public unsafe int SetPSSwitchdata(PSSwitchData oData)
        {
            return Copy(new PSSwitchData[] { oData }, null, ref m_pPSSwitchData);
        }

        public unsafe int SetPSBusData(PSBusData[] aoData)
        {
            return Copy(aoData, "nNoOfBus", ref m_pPSBusData);
        }

        public unsafe int SetPSSourceData(PSSourceData[] aoData)
        {
            return Copy(aoData, "nNoOfSources", ref m_pPSSourceData);
        }

        public unsafe int SetPSLoadData(PSLoadData[] aoData)
        {
            return Copy(aoData, "nNoOfLoads", ref m_pPSLoadData);
        }

        public unsafe int SetPSMagBranchData(PSMagBranchData[] aoData)
        {
            return Copy(aoData, "nNoOfMagBranch", ref m_pPSMagBranchData);
        }

        public unsafe int SetPSGeneratorData(PSGeneratorData[] aoData)
        {
            return Copy(aoData, "nNoOfSyncGenerators", ref m_pPSGeneratorData);
        }

        public unsafe int SetPSCircuitBreakerData(PSCircuitBreakerData[] aoData)
        {
            return Copy(aoData, "nNoOfCB", ref m_pPSCircuitBreakerData);
        }

        public unsafe int SetPSTwoWdgTfrData(PSTwoWdgTfrData[] aoData)
        {
            return Copy(aoData, "nNoOfTwoWdgTfr", ref m_pPSTwoWdgTfrData);
        }

        public unsafe int SetPSThreeWdgTfrData(PSThreeWdgTfrData[] aoData)
        {
            return Copy(aoData, "nNoOfThreeeWdgTfr", ref m_pPSThreeWdgTfrData);
        }

        public unsafe int SetPSSCktTLineData(PSSCktTLineData[] aoData)
        {
            return Copy(aoData, "nNoOfSCktTLine", ref m_pPSSCktTLineData);
        }

        public unsafe int SetPSThreeTerminalLineData(PSThreeTerminalLineData[] aoData)
        {
            return Copy(aoData, "nNoOf3TerminalLines", ref m_pPSThreeTerminalLineData);
        }

        /// <summary>
        /// The 6 by 6 matrices go into the native record row by row.
        /// </summary>
        public unsafe int SetPSDCktTLineData(PSDCktTLineData[] aoData)
        {
            int nRet = Copy(aoData, "nNoOfDCktTLine", ref m_pPSDCktTLineData);
            for (int i = 0; nRet == 0 && i < aoData.Length; i++)
            {
                for (int k = 0; k < 36; k++)
                {
                    m_pPSDCktTLineData[i].dR1perkm[k] = aoData[i].dR1perkm[k / 6, k % 6];
                    m_pPSDCktTLineData[i].dX1perkm[k] = aoData[i].dX1perkm[k / 6, k % 6];
                }
            }
            return nRet;
        }

        public unsafe int SetPSCTData(PSCTData[] aoData)
        {
            return Copy(aoData, "nNoOfCTs", ref m_pPSCTData);
        }

        public unsafe int SetPSVTData(PSVTData[] aoData)
        {
            return Copy(aoData, "nNoOfVTs", ref m_pPSVTData);
        }

        public unsafe int SetPSCVTData(PSCVTData[] aoData)
        {
            return Copy(aoData, "nNoOfCVTs", ref m_pPSCVTData);
        }

        public unsafe int SetPSConstFaultData(PSConstFaultData[] aoData)
        {
            return Copy(aoData, "nNoOfFaults", ref m_pPSConstFaultData);
        }

        public unsafe int SetPSAVRData(PSAVRData[] aoData)
        {
            return Copy(aoData, "nNoOfAVRs", ref m_pPSAVRData);
        }

        public unsafe int SetPSGovernorData(PSGovernorData[] aoData)
        {
            return Copy(aoData, "nNoOfGovernors", ref m_pPSGovernorData);
        }

        /// <summary>
        /// Fills the array, in CT order, for the CTs in service, as many as it holds.
        /// </summary>
        public unsafe void GetCTOutPutData(PSCTOutput[] aoOutput)
        {
            int m = 0;
            for (int i = 0; i < m_pPSSystemData->nNoOfCTs && m < Math.Min(aoOutput.Length, m_nNoOfActualCTs); i++)
            {
                if (m_pPSCTData[i].bOpStatus)
                {
                    aoOutput[m] = new PSCTOutput { nCTNo = m_pPSCTData[i].nCTNo, CTOutputData = ReadOutput(m_pCTOutput, m) };
                    m++;
                }
            }
        }

        public unsafe void GetCVTOutPutData(PSCVTOutput[] aoOutput)
        {
            int m = 0;
            for (int i = 0; i < m_pPSSystemData->nNoOfCVTs && m < Math.Min(aoOutput.Length, m_nNoOfActualCVTs); i++)
            {
                if (m_pPSCVTData[i].bOpStatus)
                {
                    aoOutput[m] = new PSCVTOutput { nCVTNo = m_pPSCVTData[i].nCVT, CVTOutputData = ReadOutput(m_pCVTOutput, m) };
                    m++;
                }
            }
        }

        public unsafe void GetVTOutPutData(PSVTOutput[] aoOutput)
        {
            int m = 0;
            for (int i = 0; i < m_pPSSystemData->nNoOfVTs && m < Math.Min(aoOutput.Length, m_nNoOfActualVTs); i++)
            {
                if (m_pPSVTData[i].bOpStatus)
                {
                    aoOutput[m] = new PSVTOutput { nVTNo = m_pPSVTData[i].nVTNo, VTOutputData = ReadOutput(m_pVTOutput, m) };
                    m++;
                }
            }
        }

        private unsafe PSOutputData[] ReadOutput(double* pOutput, int m)
        {
            PSOutputData[] aoData = new PSOutputData[m_nSamples];
            for (int k = 0; k < m_nSamples; k++)
            {
                double* p = pOutput + (m * m_nSamples + k) * 4;
                aoData[k] = new PSOutputData { dPhaseA = p[0], dPhaseB = p[1], dPhaseC = p[2], dPhaseN = p[3] };
            }
            return aoData;
        }

        /// <summary>
        /// Copies the records into a new native array; sCountField names the system data's count
        /// they must match (null for a single record).
        /// </summary>
        private unsafe int Copy<T>(Array aoData, string sCountField, ref T* pNative) where T : unmanaged
        {
            if (m_pPSSystemData == null)
            {
                return ERR_RECORD_COUNT;
            }
            int nExpected = sCountField == null ? 1 : (int)typeof(sPSSystemData).GetField(sCountField).GetValue(*m_pPSSystemData);
            if (aoData.Length != nExpected)
            {
                return ERR_RECORD_COUNT;
            }
            Release(ref pNative);
            pNative = Allocate<T>(aoData.Length);
            for (int i = 0; i < aoData.Length; i++)
            {
                pNative[i] = ToNative<T>(aoData.GetValue(i));
            }
            return 0;
        }

        /// <summary>
        /// A native record holds the managed fields of the same name and type that the engine reads.
        /// </summary>
        private static T ToNative<T>(object oManaged) where T : unmanaged
        {
            object oNative = default(T);
            foreach (FieldInfo oField in typeof(T).GetFields())
            {
                FieldInfo oSource = oManaged.GetType().GetField(oField.Name);
                if (oSource != null && oSource.FieldType == oField.FieldType)
                {
                    oField.SetValue(oNative, oSource.GetValue(oManaged));
                }
            }
            return (T)oNative;
        }

        private static unsafe T* Allocate<T>(int nCount) where T : unmanaged
        {
            return (T*)Marshal.AllocHGlobal(Math.Max(1, nCount) * sizeof(T));
        }

        private static unsafe void Release<T>(ref T* pNative) where T : unmanaged
        {
            if (pNative != null)
            {
                Marshal.FreeHGlobal((IntPtr)pNative);
                pNative = null;
            }
        }
    }
}
