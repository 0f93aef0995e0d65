using System;
namespace Obsaro.F6.Model.Comtrade
{
    /// <summary>
    /// Static class of methods that streamline all Comtrade file I/O.
    /// This includes the Comtrade-specific file classes and all device 
    /// specific file I/O classes (vendor classes).  
    /// </summary>
    public class ComtradeFileIO
    {
        /// <summary>
        /// Loads into Comtrade header classes from a Comtrade CFG format file. 
        /// 
        /// </summary>
        /// <param name="filename">The filename (without .CFG extension)</param>        
        /// <param name="oComtrade">The Comtrade file.</param>
        /// <returns></returns>
        public static void ComtradeCfgLoad(string filename, Comtrade oComtrade)
        {
            // Make sure the filename has a .CFG extension
            filename = CfgAppendExtension(filename);

            // Passes the whole Comtrade, unlike the INF and HDR loaders, which get only its
            // header.
            ComtradeCfgFileIO.ComtradeCfgLoad(filename, oComtrade);


        }

        /// <summary>
        /// Loads into Comtrade header classes from a Comtrade INF format file. 
        /// 
        /// </summary>
        /// <param name="filename">The filename (without .INF extension)</param>        
        /// <param name="oComtrade">The Comtrade file.</param>
        /// <returns></returns>
        public static void ComtradeInfoLoad(string filename, Comtrade oComtrade)
        {
            // Make sure the filename has a .INF extension
            filename = InfAppendExtension(filename);

            // Writes into the header already on oComtrade without replacing it, so the header must
            // exist before this call.
            ComtradeInfoFileIO.ComtradeInfoLoad(filename, oComtrade.ComtradeHeader);
        }

        /// <summary>
        /// Loads into Comtrade header classes from a Comtrade HDR format file. 
        /// 
        /// </summary>
        /// <param name="filename">The filename (without .HDR extension)</param>        
        /// <param name="oComtrade">The Comtrade file.</param>
        /// <returns></returns>
        public static void ComtradeHeaderLoad(string filename, Comtrade oComtrade)
        {
            // Make sure the filename has a .HDR extension
            filename = HdrAppendExtension(filename);

            // Fills the existing header in place. Anything set on it earlier, such as INF text, is
            // kept, unlike ComtradeHdrLoad.
            ComtradeHeaderFileIO.ComtradeHdrLoad(filename, oComtrade.ComtradeHeader);
        }

        /// <summary>
        /// Save the comtrade file to CFG format.
        /// </summary>
        /// <param name="filename">File name (without CFG extension)</param>
        /// <param name="oComtrade">Comtrade file.</param>
        /// <returns></returns>
        public static void ComtradeCfgSave(string filename, Comtrade oComtrade)
        {
            // Make sure the filename has a .CFG extension
            filename = CfgAppendExtension(filename);

            // Comtrade file to CFG format
            ComtradeCfgFileIO.ComtradeCfgSave(filename, oComtrade, EComtradeDatFormat.AsciiFormat);
        }

        /// <summary>
        /// Loads header values into a ComtradeHeader. 
        /// </summary>
        /// <param name="filename">The filename (without .HDR extension)</param>        
        /// <returns></returns>
        public static void ComtradeHdrLoad(string filename, Comtrade oComtrade)
        {
            // Make sure the filename has a .HDR extension
            filename = HdrAppendExtension(filename);

            // Create a new Comtrade header file
            ComtradeHeader oComtradeHeader = new ComtradeHeader();
            // A new header replaces the old one before loading, so values from an earlier CFG or
            // INF load are dropped. Load HDR first if both are needed.
            oComtrade.ComtradeHeader = oComtradeHeader;

            // Loads Header
            ComtradeHeaderFileIO.ComtradeHdrLoad(filename, oComtrade.ComtradeHeader);
        }

        /// <summary>
        /// Save the comtrade file to HDR format.
        /// </summary>
        /// <param name="filename">File name (without HDR extension)</param>
        /// <param name="oComtrade">Comtrade file.</param>
        /// <returns></returns>
        public static void ComtradeHdrSave(string filename, Comtrade oComtrade)
        {
            // Makes sure the filename has a .HDR extension
            filename = HdrAppendExtension(filename);

            // The HDR file holds only the header's free text. Other header fields are not written
            // here.
            ComtradeHeaderFileIO.ComtradeHdrSave(filename, oComtrade.ComtradeHeader);
        }

        /// <summary>
        /// Loads header values into a ComtradeHeader from a vendor-specific DBC format. 
        /// </summary>
        /// <param name="filename">The filename (without .DBC extension)</param>        
        /// <returns></returns>
        public static void ComtradeDbcLoad(string filename, Comtrade oComtrade)
        {
            // Makes sure the filename has a .DBC extension
            filename = DbcAppendExtension(filename);

            // Create a new Comtrade header file
            ComtradeHeader oComtradeHeader = new ComtradeHeader();
            // The header is attached before the DBC load runs, so oComtrade holds the new header
            // even if that load throws partway.
            oComtrade.ComtradeHeader = oComtradeHeader;
            ComtradeExtensions.ComtradeDBCLoad(filename, oComtradeHeader);
        }

        /// <summary>
        /// Save the comtrade file to DBC format.
        /// </summary>
        /// <param name="filename">File name (without DBC extension)</param>
        /// <param name="oComtrade">Comtrade file.</param>
        /// <returns></returns>
        public static void ComtradeDbcSave(string filename, Comtrade oComtrade)
        {
            // Make sure the filename has a .DBC extension
            filename = DbcAppendExtension(filename);
            // Only the header goes to the DBC file; channel data is not written.
            ComtradeExtensions.ComtradeDBCSave(filename, oComtrade.ComtradeHeader);
        }

        /// <summary>
        /// Loads into a Comtrade header classes from a Comtrade DAT format file. 
        /// </summary>
        /// <param name="filename">The filename (without .DAT extension)</param>        
        /// <param name="oComtrade">A comtrade file.</param>
        /// <returns></returns>
        public static void ComtradeDataLoad(string filename, Comtrade oComtrade)
        {
            // Make sure the filename has a .DAT extension
            filename = DatAppendExtension(filename);

            // The DAT file is read on its own and is not checked against the CFG here.
            ComtradeDataFileIO.ComtradeDataLoad(filename, oComtrade);
        }

        /// <summary>
        /// Saves a Comtrade .DAT format file. 
        /// </summary>
        /// <param name="filename">The filename (without an extension)</param>        
        /// <param name="oComtrade">A comtrade file.</param>
        /// <returns></returns>
        public static void ComtradeDataSave(string filename, Comtrade oComtrade)
        {
            // Make sure the filename has a .DAT extension
            filename = DatAppendExtension(filename);

            // Always writes ASCII data, matching the format ComtradeCfgSave records in the CFG
            // file. Both must change together.
            ComtradeDataFileIO.ComtradeDataSave(filename, oComtrade, EComtradeDatFormat.AsciiFormat);
        }

        /// <summary>
        /// Loads into a Comtrade test file classes from a Comtrade test (*.TST) format file. 
        /// </summary>
        /// <param name="filename">The filename (without .TST extension)</param>        
        /// <param name="oComtrade">A comtrade file.</param>
        public static void TSTLoad(string filename, TransientPlaybackTest oTest, Comtrade oComtrade, bool bIsNewTest)
        {
            // Make sure the filename has a .TST extension
            filename = TSTAppendExtension(filename);


            // TSTFileIO takes a list of tests, so the single playback test is wrapped in a
            // one-item list.
            System.Collections.Generic.List<TestBase> testList = new System.Collections.Generic.List<TestBase>();
            testList.Add(oTest);
            TSTFileIO.TSTLoad(filename, oTest, testList, oComtrade, bIsNewTest);
        }
        


        /// <summary>
        /// The .TST companion of a record (the name without its extension; null for none) read into
        /// a new TransWin playback test: TSTFileIO fills a playback step, whose sources, wired
        /// inputs and outputs, configuration and states the TransWin test takes over, and whose
        /// timers are carried over with their times in microseconds.
        /// </summary>
        public static void TSTLoad(string filename, TwPlaybackTest oTest, Comtrade oComtrade)
        {
            TransientPlaybackTest oImport = new TransientPlaybackTest();
            TSTLoad(filename, oImport, oComtrade, true);

            oTest.Configuration = oImport.Configuration;
            foreach (Source oSource in oImport.Sources)
            {
                oSource.ParentTest = oTest;
                oTest.Sources.Add(oSource);
            }
            foreach (WiredInput oInput in oImport.WiredInputs)
                oTest.WiredInputs.Add(oInput);
            foreach (WiredOutput oOutput in oImport.DefaultWiredOutputs)
                oTest.DefaultWiredOutputs.Add(oOutput);
            oTest.States.Clear();
            foreach (State oState in oImport.States)
            {
                oState.ParentTest = oTest;
                oTest.States.Add(oState);
            }

            foreach (TimerBase oTimer in oImport.Timers)
            {
                PSPlaybackTimer oOld = oTimer as PSPlaybackTimer;
                if (oOld == null)
                    continue;
                PlaybackTimer oNew = new PlaybackTimer();
                oNew.ParentTest = oTest;
                oNew.Label = oOld.Label;
                oNew.Trigger = oOld.Trigger;
                oNew.Event = oOld.Event;
                oNew.StartSample = oOld.StartSample;
                oNew.ExpectedOperation = ETwResultExpected.Timed;
                oNew.ExpectedTime = (long)Math.Round(oOld.Expected.Value.CurrentValue * 1000000.0);
                TolerancesAbsolute oAbsolute = oOld.Expected.Tolerance as TolerancesAbsolute;
                if (oAbsolute != null)
                {
                    TwToleranceAbsolute oTolerance = new TwToleranceAbsolute();
                    oTolerance.MinusTolerance = (long)Math.Round(oAbsolute.Minus.CurrentValue * 1000000.0);
                    oTolerance.PlusTolerance = (long)Math.Round(oAbsolute.Plus.CurrentValue * 1000000.0);
                    oNew.Tolerance = oTolerance;
                }
                oTest.Timers.Add(oNew);
            }
        }

        /// <summary>
        /// Appends the .CFG extension to the filename.
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns></returns>
        private static string CfgAppendExtension(string filename)
        {
            // The extension is appended every time. Passing "REC.CFG" gives "REC.CFG.CFG", so
            // callers must pass the bare name. The same holds for the other helpers below.
            return filename + ".CFG";
        }

        /// <summary>
        /// Appends the .HDR extension to the filename.
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns></returns>
        private static string HdrAppendExtension(string filename)
        {
            return filename + ".HDR";
        }

        /// <summary>
        /// Appends the .DBC extension to the filename.
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns></returns>
        private static string DbcAppendExtension(string filename)
        {
            return filename + ".DBC";
        }

        /// <summary>
        /// Appends the .INF extension to the filename.
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns></returns>
        private static string InfAppendExtension(string filename)
        {
            return filename + ".INF";
        }

        /// <summary>
        /// Appends the .DAT extension to the filename.
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns></returns>
        private static string DatAppendExtension(string filename)
        {
            return filename + ".DAT";
        }

        /// <summary>
        /// Appends the .TST extension to the filename.
        /// </summary>
        /// <param name="filename">The file name</param>
        /// <returns></returns>
        private static string TSTAppendExtension(string filename)
        {
            return filename + ".TST";
        }
    }
}
