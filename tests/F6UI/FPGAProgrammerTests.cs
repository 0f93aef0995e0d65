using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using F6TestSet;
using Obsaro.F6.FPGAProgrammer;
using Obsaro.Tests.PSLib;
using Xunit;
using F6SR = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The FPGA programmer's driver on the F6 test set stand-in's board link: the boards found in
    /// the set, and an image played into a board's JTAG port.
    /// </summary>
    public class FPGAProgrammerTests : IDisposable
    {
        private readonly F6TestSetServer m_oSet = new F6TestSetServer(System.Net.IPAddress.Parse(SuiteHost.TestSetAddress), F6TestSetServer.MasterPort);
        private readonly F6FPGAProgrammer m_oProgrammer;
        private readonly string m_sFile = Path.Combine(Path.GetTempPath(), "fpga-" + Guid.NewGuid().ToString("N"));

        public FPGAProgrammerTests()
        {
            m_oSet.Start();
            m_oProgrammer = new F6FPGAProgrammer(F6XComm.F6XCommMethod.UDP, SuiteHost.TestSetAddress);
        }

        public void Dispose()
        {
            m_oProgrammer.Close();
            m_oSet.Dispose();
            foreach (string sFile in new[] { m_sFile + ".svf", m_sFile + ".mcs" })
                File.Delete(sFile);
        }

        /// <summary> SVF steps erasing the flash and writing the bytes page by page. </summary>
        private static string Svf(byte[] abImage)
        {
            StringBuilder oSvf = new StringBuilder("ENDIR IDLE;\nENDDR IDLE;\nSTATE RESET;\nSTATE IDLE;\nTIR 0;\nHIR 10;\nTDR 0;\nHDR 1;\n");
            oSvf.Append("SIR 16 TDI (00EC);\nSDR 24 TDI (00003F);\nRUNTEST 0.001 SEC;\n");
            for (int iPage = 0; iPage < abImage.Length / 32; iPage++)
            {
                // a page is a 256-bit number, its first byte lowest
                string sPage = string.Concat(abImage.Skip(iPage * 32).Take(32).Reverse().Select(b => b.ToString("X2")));
                oSvf.Append("SIR 16 TDI (00ED);\nSDR 256 TDI (" + sPage + ");\n");
                if (iPage == 0)
                    oSvf.Append("SIR 16 TDI (00EB);\nSDR 24 TDI (000000);\n");
                oSvf.Append("SIR 16 TDI (00EA);\nRUNTEST 0.001 SEC;\n");
            }
            return oSvf.ToString();
        }

        private void Program(F6FPGAProgrammer.BoardProgInfo oBoard, string sFile)
        {
            BackgroundWorker oWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            m_oProgrammer.ProgramAsync(oWorker, new DoWorkEventArgs(Tuple.Create(oBoard, sFile)));
        }

        [Fact]
        public void TheScanFindsTheSetsBoardsByTheirPartNumbers()
        {
            m_oProgrammer.ScanBoards(false);
            F6FPGAProgrammer.SlotInfo[] aoSlots = m_oProgrammer.BoardsPresent.ToArray();

            Assert.Equal(new[] { "CPU", "Slot 1", "Slot 2", "Slot 3", "Slot 4", "Sample Value" }, aoSlots.Select(s => s.BPI.Name));
            Assert.Equal(new[] { true, true, true, false, false, true }, aoSlots.Select(s => s.Detected));
            Assert.Equal("F6AMPC", aoSlots[1].BPI.ProgPN);
            Assert.Equal(2, aoSlots[1].FPGARev);
            Assert.Equal(7, aoSlots[5].FPGARev);
            // a slot that takes two kinds of board, none fitted: its image is not known
            m_oSet.Link.Boards.Remove(2);
            m_oProgrammer.ScanBoards(false);
            Assert.Null(m_oProgrammer.BoardsPresent[2].BPI.ProgPN);
        }

        [Fact]
        public void AnImageIsWrittenIntoTheBoardsFlash_AndAFileThatIsNoImageIsRefused()
        {
            m_oProgrammer.ScanBoards(false);
            F6FPGAProgrammer.BoardProgInfo oBoard = m_oProgrammer.BoardsPresent[1].BPI;

            File.WriteAllText(m_sFile + ".mcs", "not an image\n");
            Exception oError = Record.Exception(() => Program(oBoard, m_sFile + ".mcs"));
            Assert.Equal(F6SR.FPGAProg_NoConfigurationFile, oError.Message);

            byte[] abImage = Enumerable.Range(0, 64).Select(i => (byte)(i * 5 + 1)).ToArray();
            File.WriteAllText(m_sFile + ".svf", Svf(abImage));
            Program(oBoard, m_sFile + ".svf");

            Assert.Equal(abImage, m_oSet.Link.Boards[1].Chain.Flash.Values.ToArray());
            Assert.Equal(Enumerable.Range(0, 64).Select(i => (uint)i), m_oSet.Link.Boards[1].Chain.Flash.Keys);
            Assert.Empty(m_oSet.Link.Boards[2].Chain.Flash);
        }
    }
}
