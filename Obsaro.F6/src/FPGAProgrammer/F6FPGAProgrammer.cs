using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Obsaro.F6.FPGAProgrammer
{
    /// <summary>
    /// Driver behind the FPGA programmer form: the table of boards an instrument can hold, the
    /// scan of the boards fitted, and the programming of a board's image through its JTAG port.
    /// </summary>
    public class F6FPGAProgrammer
    {
        /// <summary>
        /// One kind of board: the slot it sits in, the image (part number) it takes and the
        /// address of its ports (EEPROM, revision register, JTAG).
        /// </summary>
        public struct BoardProgInfo
        {
            public string Name;
            public int SlotNo;
            public string ProgPN;
            public bool SVBoard;
            public uint Address;

            public BoardProgInfo(string name, int slotno, string progpn, bool svboard, uint address)
            {
                Name = name;
                SlotNo = slotno;
                ProgPN = progpn;
                SVBoard = svboard;
                Address = address;
            }
        }

        /// <summary>
        /// A slot as the scan found it.
        /// </summary>
        public struct SlotInfo
        {
            public BoardProgInfo BPI;
            public bool Detected;
            public int FPGARev;
        }

        /// <summary>
        /// Bit n of the hardware mask marks the board of slot n as fitted.
        /// </summary>
        public static BoardProgInfo[] BoardAddress = new BoardProgInfo[]
        {
            new BoardProgInfo("CPU", 0, "F6CPU", false, 0x0000),
            new BoardProgInfo("Slot 1 (Current amplifier)", 1, "F6AMPI", false, 0x1000),
            new BoardProgInfo("Slot 1 (Convertible amplifier)", 1, "F6AMPC", false, 0x1000),
            new BoardProgInfo("Slot 2 (Voltage amplifier)", 2, "F6AMPV", false, 0x2000),
            new BoardProgInfo("Slot 2 (Convertible amplifier)", 2, "F6AMPC", false, 0x2000),
            new BoardProgInfo("Slot 3 (Memory module)", 3, "F6XMEM", false, 0x3000),
            new BoardProgInfo("Slot 4 (Logic inputs/outputs)", 4, "F6LIO", false, 0x4000),
            new BoardProgInfo("Sample Value", 5, "F6SV", true, 0x5000)
        };

        // Offsets in a board's address space
        private const uint REV_REG = 0x00;
        private const uint JTAG_CTRL_REG = 0x10;
        private const uint JTAG_DATA_REG = 0x12;
        private const ushort PN_LENGTH = 16;
        private const int SLOT_COUNT = 6;

        private F6XComm comm;
        private F6XComm.F6XCommMethod method;
        private string connection;
        private List<SlotInfo> boards = new List<SlotInfo>();

        public F6FPGAProgrammer(F6XComm.F6XCommMethod Method, string Val)
        {
            method = Method;
            connection = Val;
            comm = new F6XComm(method, connection);
            // A first exchange proves that an instrument answers.
            comm.Ping();
        }

        public List<SlotInfo> BoardsPresent
        {
            get { return boards; }
        }

        /// <summary>
        /// The kinds of board that fit a slot, in table order.
        /// </summary>
        public static BoardProgInfo[] FindBoardsBySlot(int SlotNo)
        {
            return BoardAddress.Where(a => a.SlotNo == SlotNo).ToArray();
        }

        public void Close()
        {
            comm.Close();
        }

        /// <summary>
        /// Opens the link again after the instrument was power cycled.
        /// </summary>
        public void Reconnect()
        {
            comm.Connect(method, connection);
        }

        public void ResetCPU()
        {
            comm.ResetCPU();
        }

        /// <summary>
        /// The images of a package (a zip archive) with their revisions: a JEDEC image's revision
        /// is its user code; an MCS image carries none (0).
        /// </summary>
        public List<Tuple<string, int>> ReadPackage(string Filename)
        {
            List<Tuple<string, int>> res = new List<Tuple<string, int>>();
            ZipReader zr = new ZipReader(Filename);
            try
            {
                foreach (string name in zr.Directory())
                {
                    if (name.EndsWith(".jed", StringComparison.OrdinalIgnoreCase))
                        res.Add(new Tuple<string, int>(name, JedUserCode(Encoding.ASCII.GetString(zr.GetFile(name)))));
                    else if (name.EndsWith(".mcs", StringComparison.OrdinalIgnoreCase))
                        res.Add(new Tuple<string, int>(name, 0));
                }
            }
            finally
            {
                zr.Close();
            }
            return res;
        }

        public void ScanBoardsAsync(object sender, DoWorkEventArgs e)
        {
            ScanBoards(false, (BackgroundWorker)sender);
        }

        public void ScanBoards(bool recovery)
        {
            ScanBoards(recovery, null);
        }

        /// <summary>
        /// Reads the hardware mask, then for each fitted board its part number (EEPROM) and FPGA
        /// revision. In recovery the CPU may not answer: every slot is then listed as not detected,
        /// so that its image can still be programmed.
        /// </summary>
        private void ScanBoards(bool recovery, BackgroundWorker bw)
        {
            uint mask = 0;
            uint fwver;
            try
            {
                mask = comm.GetHardwareMask(out fwver);
            }
            catch
            {
                if (!recovery)
                    throw;
            }

            boards.Clear();
            for (int slot = 0; slot < SLOT_COUNT; slot++)
            {
                if (bw != null)
                {
                    if (bw.CancellationPending)
                        throw new Exception(Obsaro.F6.LocalizedStrings.SR.FPGAProg_OperationInterrupted);
                    bw.ReportProgress((int)((double)slot / (SLOT_COUNT - 1) * 100.0));
                }

                BoardProgInfo[] bpis = FindBoardsBySlot(slot);
                SlotInfo si = new SlotInfo();
                si.BPI = bpis[0];
                si.BPI.Name = SlotName(bpis[0]);
                // A slot that takes several kinds of board has no image until its board is known.
                if (bpis.Length > 1)
                    si.BPI.ProgPN = null;

                if ((mask & (1u << slot)) != 0)
                {
                    string pn = comm.EEPROMReadString(bpis[0].Address, 0, PN_LENGTH);
                    if (bpis.Any(a => String.Compare(a.ProgPN, pn, true) == 0))
                    {
                        si.BPI = bpis.First(a => String.Compare(a.ProgPN, pn, true) == 0);
                        si.BPI.Name = SlotName(si.BPI);
                    }
                    si.Detected = true;
                    if (si.BPI.SVBoard)
                        si.FPGARev = comm.GetSVFPGARev();
                    else
                        si.FPGARev = (int)comm.RegRead(si.BPI.Address + REV_REG, 2);
                }
                boards.Add(si);
            }
        }

        /// <summary>
        /// Checks that the CPU's FPGA came back after its image was programmed and the set power
        /// cycled.
        /// </summary>
        public void CheckCPUFPGA()
        {
            uint fwver;
            uint mask = comm.GetHardwareMask(out fwver);
            if ((mask & 1) == 0)
                throw new Exception(Obsaro.F6.LocalizedStrings.SR.FPGAProg_ErrorWhileProgramming);
        }

        /// <summary>
        /// The argument is the board and the file chosen for it: a package (the board's image is
        /// taken from it) or a raw image. The image is played into the board's JTAG port: an MCS
        /// file as it is, a JEDEC file's fuse data as the flash image, an SVF file's own steps.
        /// </summary>
        public void ProgramAsync(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = (BackgroundWorker)sender;
            Tuple<BoardProgInfo, string> arg = (Tuple<BoardProgInfo, string>)e.Argument;
            BoardProgInfo bpi = arg.Item1;
            string file = arg.Item2;
            string extension = bpi.SVBoard ? ".mcs" : ".jed";
            string image;

            if (file.EndsWith(".fpkg", StringComparison.OrdinalIgnoreCase))
            {
                ZipReader zr = new ZipReader(file);
                byte[] data;
                try
                {
                    data = zr.Directory().Where(a => String.Compare(a, bpi.ProgPN + extension, true) == 0)
                        .Select(a => zr.GetFile(a)).FirstOrDefault();
                }
                finally
                {
                    zr.Close();
                }
                if (data == null)
                    throw new Exception(Obsaro.F6.LocalizedStrings.SR.FPGAProg_NoConfigurationFile);
                image = Encoding.ASCII.GetString(data);
            }
            else
            {
                image = File.ReadAllText(file);
                extension = Path.GetExtension(file).ToLowerInvariant();
            }

            uint ctrl = bpi.Address + JTAG_CTRL_REG;
            uint dreg = bpi.Address + JTAG_DATA_REG;
            SVFPGA sv = new SVFPGA(
                v => comm.RegWrite(ctrl, v, 2),
                () => (UInt16)comm.RegRead(ctrl, 2),
                v => { comm.RegWrite(dreg, v, 2); return (UInt16)comm.RegRead(dreg, 2); });
            if (extension == ".svf")
            {
                // a raw SVF file is played as it is
                sv.LoadSVF(file);
            }
            else
            {
                if (extension == ".jed")
                    image = JedToMcs(image);
                if (!image.Split('\n').Any(a => a.StartsWith(":") && a.Length > 9 && a.Substring(7, 2) == "00"))
                    throw new Exception(Obsaro.F6.LocalizedStrings.SR.FPGAProg_NoConfigurationFile);
                sv.LoadMCS(new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(image))));
            }
            comm.ProgModeEnable();
            sv.Play(bw);
        }

        private static string SlotName(BoardProgInfo bpi)
        {
            return bpi.Name.Contains('(') ? bpi.Name.Substring(0, bpi.Name.IndexOf('(')).Trim() : bpi.Name;
        }

        /// <summary>
        /// The user code field of a JEDEC file ("UH" hexadecimal, "UA" text, "U" binary), 0 when it
        /// has none.
        /// </summary>
        private static int JedUserCode(string jed)
        {
            foreach (string field in jed.Split('*').Select(a => a.Trim()))
            {
                if (field.StartsWith("UH"))
                    return int.Parse(field.Substring(2), NumberStyles.HexNumber);
                if (field.StartsWith("UA"))
                    return field.Substring(2).Aggregate(0, (a, c) => (a << 8) | (byte)c);
                if (field.StartsWith("U") && field.Length > 1 && field.Substring(1).All(c => c == '0' || c == '1'))
                    return Convert.ToInt32(field.Substring(1), 2);
            }
            return 0;
        }

        /// <summary>
        /// The fuse data of a JEDEC file ("L" fields, fuse 0 first, eight fuses a byte, first fuse
        /// in the top bit) as Intel HEX records of 16 bytes.
        /// </summary>
        private static string JedToMcs(string jed)
        {
            List<bool> fuses = new List<bool>();
            foreach (string field in jed.Split('*').Select(a => a.Trim()))
            {
                if (!field.StartsWith("L"))
                    continue;
                string[] sp = field.Substring(1).Split(new char[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                int start = int.Parse(sp[0]);
                string bits = string.Concat(sp.Skip(1));
                while (fuses.Count < start + bits.Length)
                    fuses.Add(false);
                for (int i = 0; i < bits.Length; i++)
                    fuses[start + i] = bits[i] == '1';
            }

            byte[] data = new byte[(fuses.Count + 7) / 8];
            for (int i = 0; i < fuses.Count; i++)
                if (fuses[i])
                    data[i / 8] |= (byte)(0x80 >> (i % 8));

            StringBuilder sb = new StringBuilder();
            for (int ofs = 0; ofs < data.Length; ofs += 16)
            {
                int len = Math.Min(16, data.Length - ofs);
                // Past 64 KB an extended linear address record gives the upper address bits.
                if (ofs > 0 && (ofs & 0xFFFF) == 0)
                {
                    int up = ofs >> 16;
                    sb.Append(":02000004").Append(up.ToString("X4")).Append(((-(6 + (up >> 8) + (up & 0xFF))) & 0xFF).ToString("X2")).Append('\n');
                }
                int sum = len + ((ofs >> 8) & 0xFF) + (ofs & 0xFF);
                sb.Append(':').Append(len.ToString("X2")).Append((ofs & 0xFFFF).ToString("X4")).Append("00");
                for (int i = 0; i < len; i++)
                {
                    sb.Append(data[ofs + i].ToString("X2"));
                    sum += data[ofs + i];
                }
                sb.Append(((-sum) & 0xFF).ToString("X2")).Append('\n');
            }
            sb.Append(":00000001FF\n");
            return sb.ToString();
        }
    }
}
