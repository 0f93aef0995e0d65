/*
 * Wraps raw pointers to native power-system data structures and a native module handle inside a
 * disposable managed object. The constructor starts the pointers, handle and device counts empty.
 * GetRecordCount derives a record count from two values in the system data structure. Disposal
 * follows the standard IDisposable pattern and routes cleanup through ClearPowerETA.
 */
using System;
using System.Runtime.InteropServices;

namespace PowerETAManagedIntf
{
    public partial class PowerETAModeling : IDisposable
    {
        /// <summary>
        /// Raw pointers into unmanaged memory, which the garbage collector neither tracks nor
        /// frees, so their lifetime is managed outside the runtime.
        /// </summary>
        private unsafe sPSSystemData* m_pPSSystemData;
        private unsafe sPSSwitchData* m_pPSSwitchData;
        private unsafe sPSConstFaultData* m_pPSConstFaultData;
        private unsafe sPSBus* m_pPSBusData;
        private unsafe sPSSource* m_pPSSourceData;
        private unsafe sPSCircuitBreaker* m_pPSCircuitBreakerData;
        private unsafe sPSTwoWdgTfr* m_pPSTwoWdgTfrData;
        private unsafe sPSCT* m_pPSCTData;
        private unsafe sPSLoad* m_pPSLoadData;
        private unsafe sPSMagBranch* m_pPSMagBranchData;
        private unsafe sPSCVT* m_pPSCVTData;
        private unsafe sPSSCktTLine* m_pPSSCktTLineData;
        private unsafe sPSDCktTLine* m_pPSDCktTLineData;
        private unsafe sPSGenerator* m_pPSGeneratorData;
        private unsafe sPSZigZagTfr* m_pPSZigZagTfrData;
        private unsafe sPSAutoTrafo* m_pPSAutoTrafoData;
        private unsafe sPSThreeWdgTfr* m_pPSThreeWdgTfrData;
        private unsafe sPSAutowithTerTrafo* m_pPSAutowithTerTrafoData;
        private unsafe sPSTwoWdgZigZagTf* m_pPSTwoWdgZigZagTfrData;
        private unsafe sPSScottTTf* m_pPSScottTTfr;
        private unsafe sThreeTerminalLine* m_pPSThreeTerminalLineData;
        private unsafe sPSMultiTappedLine* m_pPSMultiTappedLineData;
        private unsafe sPSVT* m_pPSVTData;
        private unsafe sPSAVR* m_pPSAVRData;
        private unsafe sPSGovernor* m_pPSGovernorData;
        private unsafe sPSRelay* m_pPSRelayData;
        private unsafe sPrimaryVInput* m_pPSPrimaryVData;
        private unsafe sPrimaryIInput* m_pPSPrimaryIData;

        /// <summary>
        /// Handle to the loaded native library, typed as a Windows module handle.
        /// </summary>
        private unsafe HINSTANCE__* m_hPowerETALib;

        /// <summary>
        /// Device counts kept separately from the pointer fields; the constructor starts each at
        /// zero.
        /// </summary>
        private int m_nNoOfActualCTs, m_nNoOfActualCVTs, m_nNoOfActualVTs;

        /// <summary>
        /// Requires m_pPSSystemData to point at valid data, because it is read without a check.
        /// </summary>
        private unsafe int GetRecordCount()
        {
            // The zero test prevents division by zero; zero outages would give zero anyway.
            if (m_pPSSystemData->dCalcNoOfOutages == 0 || m_pPSSystemData->dNoOfMonitoredQuantities == 0)
            {
                return 0;
            }
            else
            {
                // Example: 120 outages over 4 monitored quantities gives 30 records; 10 over 4
                // gives 2, because the int cast truncates toward zero.
                return (int)(m_pPSSystemData->dCalcNoOfOutages / m_pPSSystemData->dNoOfMonitoredQuantities);
            }
        }

        public unsafe PowerETAModeling()
        {
            m_pPSSystemData = null;
            m_pPSSwitchData = null;
            m_pPSConstFaultData = null;
            m_pPSBusData = null;
            m_pPSSourceData = null;
            m_pPSCircuitBreakerData = null;
            m_pPSTwoWdgTfrData = null;
            m_pPSCTData = null;
            m_pPSLoadData = null;
            m_pPSMagBranchData = null;
            m_pPSCVTData = null;
            m_pPSSCktTLineData = null;
            m_pPSDCktTLineData = null;
            m_pPSGeneratorData = null;
            m_pPSZigZagTfrData = null;
            m_pPSAutoTrafoData = null;
            m_pPSThreeWdgTfrData = null;
            m_pPSAutowithTerTrafoData = null;
            m_pPSThreeTerminalLineData = null;
            m_pPSMultiTappedLineData = null;
            m_pPSVTData = null;
            m_pPSAVRData = null;
            m_pPSGovernorData = null;
            m_pPSRelayData = null;
            m_pPSPrimaryVData = null;
            m_pPSPrimaryIData = null;
            m_hPowerETALib = null;
            m_nNoOfActualCTs = 0;
            m_nNoOfActualCVTs = 0;
            m_nNoOfActualVTs = 0;
        }

        /// <summary>
        /// Private helper that only forwards to ClearPowerETA, the same call Dispose(true) makes.
        /// </summary>
        void ex()
        {
            ClearPowerETA();
        }

        /// <summary>
        /// The flag is true only on an explicit Dispose call; when it is false, nothing is released
        /// here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
        {
            if (t)
            {
                ClearPowerETA();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Placed after cleanup so that any finalizer does not repeat the work.
            GC.SuppressFinalize(this);
        }
    }
}
