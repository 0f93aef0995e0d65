/*
 * Holds a list of SVF-style JTAG commands, filled either by parsing an SVF text file or by
 * generating a fixed programming sequence from an MCS (Intel HEX style) file, and can write that
 * list back out as SVF text or play it on hardware. Playback drives the JTAG pins through three
 * delegates that write, read and shift through a 16-bit control register, whose last written value
 * is cached in jtagregval so that only real changes are written. TAP moves are made by toggling
 * TCK and TMS one edge at a time, while data scans are passed to a hardware shifter in chunks of
 * up to 16 bits. A Load method has to run before Play or DumpToSVF, because both use cmdstream as
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.IO;
using System.ComponentModel;

namespace Obsaro.F6.FPGAProgrammer
{
    /// <summary>
    /// Carries one loaded command list and the cached register value; the same instance is used
    /// both to build the list and to play it.
    /// </summary>
    class SVFPGA
    {
        /// <summary>
        /// Returns the current control register; bit 0 is read as TDO by TDOSet.
        /// </summary>
        public delegate UInt16 JTAGRegReadDel();
        /// <summary>
        /// Shifts the given word out through the hardware shifter, using the bit count set in the
        /// register's upper byte, and returns the word shifted in.
        /// </summary>
        public delegate UInt16 JTAGShiftXferDel(UInt16 value);
        /// <summary>
        /// Writes the whole 16-bit control register; SetBits and SetShiftCount call it only when
        /// the new value differs from jtagregval.
        /// </summary>
        public delegate void JTAGRegWriteDel(UInt16 value);
        private JTAGRegWriteDel JTAGRegWrite;
        private JTAGRegReadDel JTAGRegRead;
        JTAGShiftXferDel JTAGShiftXfer;

        /// <summary>
        /// Cached copy of the control register. SetBits keeps bit 1 TMS, bit 2 TCK, bit 3 TDI, bit
        /// 4 enable, bit 5 final_shift and bit 7 shift_ctrl, and SetShiftCount keeps the shift
        /// count in bits 8 to 15. It starts at 0, so the first write is computed against an
        /// all-zero register.
        /// </summary>
        private UInt16 jtagregval;

        /// <summary>
        /// The numeric order matters: STATE, ENDIR and ENDDR store a state as its integer value,
        /// LoadMCS writes the literals 0 and 1 for RESET and IDLE, and Erase writes 11 for IRPAUSE,
        /// so reordering these members changes the meaning of those commands.
        /// </summary>
        private enum JTAGState
        {
            RESET,
            IDLE,
            SELECT_DR_SCAN,
            SELECT_IR_SCAN,
            CAPTURE_DR,
            CAPTURE_IR,
            SHIFT_DR,
            SHIFT_IR,
            EXIT1_DR,
            EXIT1_IR,
            DRPAUSE,
            IRPAUSE,
            EXIT2_DR,
            EXIT2_IR,
            UPDATE_DR,
            UPDATE_IR
        }

        /// <summary>
        /// Members are matched to SVF keywords by Enum.TryParse and printed by name in DumpToSVF,
        /// so their spelling has to match the SVF keywords exactly.
        /// </summary>
        private enum SVFCmd
        {
            STATE,
            ENDIR,
            ENDDR,
            RUNTEST,
            TIR,
            HIR,
            TDR,
            HDR,
            SIR,
            SDR
        }

        /// <summary>
        /// Item1 is the command, Item2 a bit count, state value or RUNTEST amount, Item3 is 1 when
        /// a RUNTEST amount is in TCK cycles and 0 when it is in milliseconds, Item4 holds the data
        /// words most significant first, and Item5 is the source line number (0 for generated
        /// commands).
        /// </summary>
        private List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> cmdstream;

        /// <summary>
        /// When true, RegWrite adds the extra bits for one more device in the chain itself (10 IR
        /// bits, 1 DR bit); when false, InitBypass declares them as HIR 10 and HDR 1 so playback
        /// adds them. It starts at its default of false.
        /// </summary>
        private bool includebypass;

        /// <summary>
        /// Only stores the delegates; nothing touches the hardware until Play or InitializeChain
        /// runs.
        /// </summary>
        public SVFPGA(JTAGRegWriteDel regwrite, JTAGRegReadDel regread, JTAGShiftXferDel shiftxfer)
        {
            this.JTAGRegWrite = regwrite;
            this.JTAGRegRead = regread;
            this.JTAGShiftXfer = shiftxfer;
        }

        /// <summary>
        /// Replaces any previously loaded command list.
        /// </summary>
        public void LoadSVF(string fn)
        {
            cmdstream = ParseSVFFile(fn);
        }

        public void LoadMCS(string fn)
        {
            LoadMCS(new StreamReader(fn));
        }

        /// <summary>
        /// The order of the appended blocks is the programming order: enable, erase, init, data
        /// blocks, finish, disable; each block assumes the one before it has run.
        /// </summary>
        public void LoadMCS(StreamReader sr)
        {
            cmdstream = new List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>>();
            
            // ENDIR and ENDDR both end in IDLE (1); then STATE RESET (0) followed by STATE IDLE
            // (1) puts the TAP in a known state.
            cmdstream.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.ENDIR, 1, 0, null, 0));
            cmdstream.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.ENDDR, 1, 0, null, 0));
            cmdstream.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.STATE, 0, 0, null, 0));
            cmdstream.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.STATE, 1, 0, null, 0));
            // Sets the header and trailer sizes before any scan, because PlayCommands reads them
            // when it pads each SIR and SDR.
            cmdstream.AddRange(InitBypass());
            

            //cmd for enabling programming
            cmdstream.AddRange(SetProgEnable(true));

            //program erase
            cmdstream.AddRange(Erase());

            //initialize programming
            cmdstream.AddRange(InitProg());

            //run through the mcs file, convert to commands
            cmdstream.AddRange(MCStoSVF(sr));

            //finish the program and finalize with a reconfig
            cmdstream.AddRange(FinishProg());

            //disable programming
            cmdstream.AddRange(SetProgEnable(false));
        }

        /// <summary>
        /// Writes one SVF statement per command; the statement form is chosen by command kind.
        /// </summary>
        public void DumpToSVF(string fn)
        {
            StreamWriter sw = new StreamWriter(fn);

            foreach (var item in cmdstream)
            {
                switch (item.Item1)
                {
                    case SVFCmd.STATE:
                    case SVFCmd.ENDIR:
                    case SVFCmd.ENDDR:
                        // Item2 is cast back to JTAGState so the state name is printed, for
                        // example 11 prints "ENDIR IRPAUSE;".
                        sw.WriteLine(item.Item1 + " " + (JTAGState)item.Item2 + ";");
                        break;

                    case SVFCmd.RUNTEST:
                        // Item3 of 1 marks a TCK count; otherwise Item2 is milliseconds.
                        if (item.Item3 == 1)
                        {
                            sw.WriteLine(item.Item1 + " " + item.Item2 + " TCK;");
                        }
                        else
                        {
                            // Milliseconds become microseconds, for example 140000 gives "RUNTEST
                            // 140000000E-6 SEC;" and 1 gives "1000E-6 SEC;". A RUNTEST of 0 is
                            // written as 500 microseconds.
                            int us = (int)Math.Round((item.Item2 / 1000.0) * 1000000.0);
                            if (us == 0)
                            {
                                us = 500;
                            }
                            sw.WriteLine(item.Item1 + " " + us + "E-6 SEC;");
                        }
                        break;

                    case SVFCmd.TIR:
                    case SVFCmd.HIR:
                    case SVFCmd.TDR:
                    case SVFCmd.HDR:
                        sw.WriteLine(item.Item1 + " " + item.Item2 + ";");
                        break;

                    case SVFCmd.SIR:
                    case SVFCmd.SDR:
                        // Each word becomes four hex digits joined most significant first, for
                        // example {0x0000, 0x003F} prints "TDI (0000003F)"; Aggregate throws if
                        // the data array is empty.
                        sw.WriteLine(item.Item1 + " " + item.Item2 + " TDI (" + item.Item4.Select(a => a.ToString("X4")).Aggregate((a,b) => a + b) +  ");");
                        break;
                    
                }
            }

            sw.Close();
        }

        /// <summary>
        /// Plays the loaded list; the worker, if given, receives progress and is polled for
        /// cancellation.
        /// </summary>
        public void Play(BackgroundWorker bw = null)
        {
            PlayCommands(cmdstream,bw);
        }

        /// <summary>
        /// Reads the values the chain presents in its data register after a reset: ones are shifted
        /// in until a whole 16-bit word of ones comes back, each earlier word is kept, and pairs of
        /// words are joined into 32-bit values.
        /// </summary>
        public UInt32[] InitializeChain()
        {

            List<UInt16> regout = new List<UInt16>();
            List<UInt32> res = new List<UInt32>();

            SetEnable(true);
            ResetState();
            // From RESET this walks through IDLE into Shift-DR.
            SDRState(JTAGState.RESET);
            // shift_ctrl high hands the scan to the hardware shifter, and final_shift low keeps it
            // from ending the scan.
            SetBits(tck: BitState.NC, tms: BitState.NC, tdi: BitState.NC, en: BitState.NC, final_shift: BitState.Low, shift_ctrl: BitState.High);
            SetShiftCount((ushort)16);

            while (true)
            {
                // The loop ends only when a returned word is 0xFFFF, taken as the ones shifted in
                // at TDI arriving back at TDO.
                UInt16 newin = JTAGShiftXfer(0xFFFF);
                if (newin == 0xFFFF)
                {
                    break;
                }
                else
                {
                    regout.Add(newin);
                }
            }

            // Raises TMS, turns off hardware shifting, then resets the TAP and clears enable,
            // leaving the pins as InitializeChain found them.
            SetBits(tck: BitState.NC, tms: BitState.High, tdi: BitState.NC, en: BitState.NC, final_shift: BitState.NC, shift_ctrl: BitState.NC);
            SetBits(tck: BitState.NC, tms: BitState.NC, tdi: BitState.NC, en: BitState.NC, final_shift: BitState.Low, shift_ctrl: BitState.Low);
            ResetState();
            SetEnable(false);

            // Words arrive low half first, so 0x1234 then 0xABCD gives 0xABCD1234; an odd word
            // count would index past the end of regout.
            for (int i = 0; i < regout.Count; i += 2)
            {
                res.Add(((UInt32)regout[i + 1] << 16) | regout[i]);
            }

            // Reversed so the value read last comes first in the result.
            res.Reverse();

            return res.ToArray();
        }

        /// <summary>
        /// Turns a hex string, with or without parentheses, into 16-bit words most significant
        /// first. It is left-padded with zeros to a multiple of four digits, so "(3F)" gives
        /// {0x003F} and "12345" becomes "00012345" and gives {0x0001, 0x2345}; "()" gives an empty
        /// array.
        /// </summary>
        private UInt16[] FromHex(string str)
        {
            List<UInt16> res = new List<ushort>();
            str = str.Trim('(', ')');
            str = new string('0', (4 - str.Length % 4) % 4) + str;
            // Chunks are taken from the right end, so the list is built least significant first
            // and reversed afterwards.
            for (int i = str.Length - 4; i >= 0; i -= 4)
            {
                res.Add(UInt16.Parse(str.Substring(i, 4), System.Globalization.NumberStyles.HexNumber));
            }
            res.Reverse();
            return res.ToArray();
        }

        /// <summary>
        /// These keys are always present in the result of GetParams, each defaulting to a single
        /// zero word, so parms["TDI"] can be read without checking.
        /// </summary>
        private string[] reqkeys = new string[] { "TDI", "SMASK", "TDO", "MASK" };
        /// <summary>
        /// Reads tokens from index 2 on as key and hex-value pairs, so "SDR 8 TDI (D0)" maps TDI to
        /// {0x00D0}. This runs for every recognised command, so any statement with a fourth token
        /// has its third and fourth tokens read as a pair, and a repeated key makes Dictionary.Add
        /// throw.
        /// </summary>
        private Dictionary<string, UInt16[]> GetParams(string[] sp)
        {
            Dictionary<string, UInt16[]> res = new Dictionary<string, UInt16[]>();

            for (int i = 2; i + 1 < sp.Length; i += 2)
            {
                res.Add(sp[i], FromHex(sp[i + 1]));
            }

            for (int i = 0; i < reqkeys.Length; i++)
            {
                if (!res.ContainsKey(reqkeys[i]))
                {
                    res.Add(reqkeys[i], new UInt16[1]);
                }
            }

            return res;
        }

        /// <summary>
        /// Reads whole statements that may span several lines and turns each recognised one into a
        /// tuple; unknown keywords are skipped without error.
        /// </summary>
        private List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> ParseSVFFile(string fn)
        {
            StreamReader input = new StreamReader(fn);
            List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> res = new List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>>();
            SVFCmd cmd;
            string line;
            string line2;

            int lineno = 0;

            Dictionary<string, UInt16[]> parms;

            while (!input.EndOfStream)
            {
                line = "";

                // Lines are gathered until the joined text ends in ';'; a last statement without
                // ';' at end of file is still handled.
                while (!input.EndOfStream && !line.EndsWith(";"))
                {
                    line2 = input.ReadLine();
                    lineno++;

                    // Only lines that begin with "//" are dropped as comments.
                    if (!line2.StartsWith("//"))
                    {
                        // No space is inserted while a parenthesis is still open, so a hex value
                        // split across lines is joined without gaps: "SDR 32 TDI (FFFF" followed
                        // by "FFEC);" becomes "SDR 32 TDI (FFFFFFEC)".
                        line += (line.Count(c => c == '(') > line.Count(c => c == ')') ? "" : " ") + line2.Trim(' ');
                    }
                }

                //strip off the ending semicolon
                line = line.Trim(' ').TrimEnd(';');

                string[] sp = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                if (sp.Length < 1)
                {
                    continue;
                }

                // Keywords with no SVFCmd member are skipped here, before any parameter parsing.
                if (!Enum.TryParse(sp[0], out cmd))
                {
                    continue;
                }

                parms = GetParams(sp);

                switch (cmd)
                {
                    case SVFCmd.STATE:
                    case SVFCmd.ENDIR:
                    case SVFCmd.ENDDR:
                        // The state name has to match a JTAGState member exactly or Enum.Parse
                        // throws; lineno is the last physical line of the statement.
                        res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(cmd, (UInt32)(JTAGState)Enum.Parse(typeof(JTAGState), sp[1]), 0, null, lineno));
                        break;

                    case SVFCmd.RUNTEST:
                        // Only "RUNTEST n TCK" and "RUNTEST t SEC" layouts are read; a statement
                        // with fewer than three tokens throws on sp[2].
                        if (sp[2] == "TCK")
                        {
                            res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(cmd, UInt32.Parse(sp[1]), 1, null, lineno));
                        }
                        else
                        {
                            // Seconds become whole milliseconds by truncation, for example 1.5E-2
                            // gives 15.
                            res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(cmd, (UInt32)(Double.Parse(sp[1]) * 1000.0), 0, null, lineno));
                        }
                        break;

                    case SVFCmd.TIR:
                    case SVFCmd.HIR:
                    case SVFCmd.TDR:
                    case SVFCmd.HDR:
                        res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(cmd, UInt32.Parse(sp[1]), 0, null, lineno));
                        break;

                    case SVFCmd.SIR:
                        // Only TDI is kept for a scan; TDO, MASK and SMASK are parsed and then
                        // dropped.
                        res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(cmd, UInt32.Parse(sp[1]), 0, parms["TDI"], lineno));
                        break;

                    case SVFCmd.SDR:
                        res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(cmd, UInt32.Parse(sp[1]), 0, parms["TDI"], lineno));
                        break;
                }
            }

            input.Close();

            return res;
        }

        /// <summary>
        /// Single-word form of RegWrite, for DR values that fit in 16 bits.
        /// </summary>
        private List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> RegWrite(UInt32 ir, int ircnt, UInt16 dr, int drcnt)
        {
            return RegWrite(ir, ircnt, new UInt16[] { dr }, drcnt);
        }
        /// <summary>
        /// Builds one SIR and, when drcnt is above zero, one SDR. The DR words are copied first, so
        /// the bypass shift below does not alter the caller's array; drcnt above zero with a null
        /// dr throws when includebypass is set.
        /// </summary>
        private List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> RegWrite(UInt32 ir, int ircnt, UInt16[] dr = null, int drcnt = 0)
        {
            List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> res = new List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>>();
            int i;
            bool lastout = false;
            bool nextout;
            UInt16[] databytes = null;

            if (dr != null)
            {
                databytes = dr.ToArray();
            }

            // Shifts the whole DR left by one bit, carrying each word's top bit into bit 0 of the
            // next more significant word, then puts the final carry in a new leading word.
            // {0x8000, 0x0001} becomes {0x0001, 0x0000, 0x0002} with drcnt one higher, and the new
            // bit 0 is the zero bypass bit.
            if (drcnt > 0 && includebypass)
            {
                //shift the max bit
                for (i = databytes.Length - 1; i >= 0; i--)
                {
                    if ((databytes[i] & 0x8000) != 0)
                    {
                        nextout = true; ;
                    }
                    else
                    {
                        nextout = false;
                    }

                    databytes[i] <<= 1;

                    if (lastout == true)
                    {
                        databytes[i] |= 0x1;
                    }

                    lastout = nextout;
                }

                //shift in the correct bypass bit
                if (lastout == true)
                {
                    databytes = new UInt16[] { 1 }.Concat(databytes).ToArray();
                }
                else
                {
                    databytes = new UInt16[] { 0 }.Concat(databytes).ToArray();
                }

                drcnt++;
            }

             if (includebypass)
            {
                // The instruction gets ten ones appended below it, for example 0xE8 with 16 bits
                // becomes 0x3A3FF with 26 bits; IR bits above bit 21 are lost in the shift.
                ir <<= 10;
                ir |= 0x3FF;
                ircnt += 10;
            }

            // The IR is always sent as two words, high half first, whatever ircnt is; ShiftData
            // reverses them and shifts only ircnt bits.
            res.Add(new Tuple<SVFCmd,uint,uint,UInt16[], int>(SVFCmd.SIR, (UInt32)ircnt, 0, new UInt16[] { (UInt16)((ir & 0xFFFF0000) >> 16), (UInt16)((ir & 0xFFFF)) },0));
            if (drcnt > 0)
            {
                res.Add(new Tuple<SVFCmd, uint, uint, UInt16[], int>(SVFCmd.SDR, (UInt32)drcnt, 0, databytes, 0));
            }

            
            return res;
        }

        /// <summary>
        /// Sets the padding that PlayCommands adds around every scan. Without includebypass the
        /// header is 10 IR bits and 1 DR bit; with it all are zero because RegWrite has already
        /// added them. PlayCommands also uses a non-zero HIR to decide where to read the IR status.
        /// </summary>
        private List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> InitBypass()
        {
            List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> res = new List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>>();

            if (!includebypass)
            {
                res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.TIR, 0, 0, null, 0));
                res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.HIR, 10, 0, null, 0));
                res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.TDR, 0, 0, null, 0));
                res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.HDR, 1, 0, null, 0));
            }
            else
            {
                res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.TIR, 0, 0, null, 0));
                res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.HIR, 0, 0, null, 0));
                res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.TDR, 0, 0, null, 0));
                res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.HDR, 0, 0, null, 0));
            }

            return res;
        }

        private List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> SetProgEnable(bool enable = true)
        {
            //enable: IR = 0xE8 (16 bits), DR = 0xD0 (8 bits)
            //        IR = 0xAA55 (16 bits), DR = 0x00003F (24 bits)
            //disable: IR = 0xF0 (16 bits), DR = none


            List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> res = new List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>>();

            // The two enable writes are sent in this order.
            if (enable)
            {
                res.AddRange(RegWrite(0xE8, 16, 0xD0, 8));
                res.AddRange(RegWrite(0xAA55, 16, new UInt16[] { 0x0000, 0x3F }, 24));
            }
            else
            {
                res.AddRange(RegWrite(0xF0, 16, null, 0));
                // RUNTEST 0 becomes 16 TCK cycles and a 1 ms sleep in playback, and "500E-6 SEC"
                // in DumpToSVF.
                res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.RUNTEST, 0, 0, null, 0));
            }

            return res;
        }

        private List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> Erase()
        {
            //IR = 0xEC (16 bits), DR = 0x00003F (24 bits)

            List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> res = new List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>>();

            // 11 is IRPAUSE; PlayCommands ignores ENDIR, so this pair only changes what DumpToSVF
            // writes around the erase instruction.
            res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.ENDIR, 11, 0, null, 0));

            res.AddRange(RegWrite(0xEC, 16, new UInt16[] { 0, 0x3F }, 24));

            res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.ENDIR, 1, 0, null, 0));

            //wait for the erase to complete
            res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.RUNTEST, 140000, 0, null, 0));

            return res;
        }

        private List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> InitProg()
        {
            //IR = 0xF2 (16 bits), DR = 0xFFFFFFEC (32 bits)
            //IR = 0xEA (16 bits), DR = none

            List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> res = new List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>>();

            res.AddRange(RegWrite(0xF2, 16, new UInt16[] { 0xFFFF, 0xFFEC }, 32));

            res.AddRange(RegWrite(0xEA, 16));

            res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.RUNTEST, 0, 0, null, 0));

            return res;
        }

        /// <summary>
        /// Reads Intel HEX style records: type 4 sets the upper 16 address bits, type 0 supplies
        /// data, and other types are ignored. Data is gathered until at least 16 words are held,
        /// then sent as one program block at the address of the block's first record.
        /// </summary>
        private List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> MCStoSVF(StreamReader sr)
        {
            List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> res = new List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>>();

            string cline;

            int len, ofs;

            UInt32 baseaddr = 0;
            UInt32 totaladdr = 0;
            UInt16[] currdata = null;
            bool enabledelay = false;

            while (!sr.EndOfStream)
            {
                cline = sr.ReadLine();

                // Lines that are empty or do not start with ':' are skipped.
                if (cline.Length == 0 || cline[0] != ':')
                {
                    continue;
                }

                // Record layout after ':' is two digits of byte count, four of offset and two of
                // type, then the data from character 9 on; len bytes span len * 2 hex characters.
                len = Int32.Parse(cline.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
                ofs = Int32.Parse(cline.Substring(3, 4), System.Globalization.NumberStyles.HexNumber);

                int type = Int32.Parse(cline.Substring(7, 2), System.Globalization.NumberStyles.HexNumber);
                if (type == 4)
                {
                    baseaddr = UInt32.Parse(cline.Substring(9, len * 2), System.Globalization.NumberStyles.HexNumber) << 16;
                }
                if (type == 0)
                {
                    // enabledelay marks that the current block already has its start address, so
                    // later records in the same block do not move it.
                    if (!enabledelay)
                    {
                        totaladdr = baseaddr | (UInt32)ofs;
                        enabledelay = true;
                    }

                    if (currdata != null)
                    {
                        // Two 16-byte records give 8 words each and fill one 16-word block.
                        currdata = currdata.Concat(FromHex(cline.Substring(9, len * 2))).ToArray();
                    }
                    else
                    {
                        currdata = (FromHex(cline.Substring(9,len*2)));
                    }

                    // 16 words are 256 bits, the DR length GenProgInstructions sends.
                    if (currdata.Length >= 16)
                    {
                        res.AddRange(GenProgInstructions(totaladdr, currdata));
                        currdata = null;
                        enabledelay = false;
                    }
                }
            }

            if (currdata != null)
            {
                // A final partial block is padded to 16 words with 0xFFFF words.
                currdata = currdata.Concat(new UInt16[16 - currdata.Length].Select(a => (UInt16)(0xFFFF))).ToArray();
                res.AddRange(GenProgInstructions(totaladdr, currdata));
            }


            return res;
        }

        /// <summary>
        /// Produces one data block's commands: the 256-bit DR write, an extra write only when the
        /// block starts at address 0, then a 0xEA instruction and a RUNTEST.
        /// </summary>
        private List<Tuple<SVFCmd, UInt32, UInt32, UInt16[],int>> GenProgInstructions(UInt32 addr, UInt16[] data)
        {
            //IR = 0xED (16 bits), 256 bits of DR payload (byte-swapped and reversed)
            //IR = 0xEB (16 bits), start address (24 bits), only for address 0
            //IR = 0xEA (16 bits), DR = none


            List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> res = new List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>>();

            // Swaps the bytes of each word and reverses the word order, so {0x1234, 0x5678}
            // becomes {0x7856, 0x3412}.
            data = data.Select<UInt16, UInt16>((a) => (UInt16)((a << 8) | (a >> 8))).Reverse().ToArray();

            res.AddRange(RegWrite(0xED, 16, data, 256));

            if (addr == 0)
            {
                res.AddRange(RegWrite(0xEB, 16, new UInt16[] {0,0}, 24));
            }

            res.AddRange(RegWrite(0x00EA, 16));

            // 1 with Item3 0 is taken as milliseconds: 16 TCKs and a 1 ms sleep in playback,
            // "1000E-6 SEC" in SVF output.
            res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.RUNTEST, 1, 0, null, 0));


            return res;
        }

        /// <summary>
        /// Every step in the listed order is followed by a 0xEA instruction and a RUNTEST 0 pause.
        /// </summary>
        private List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> FinishProg()
        {
            //IR = 0x0E (16 bits), DR = 0xFFFC (16 bits)
            //IR = 0xEA (16 bits), DR = none
            //IR = 0x06 (16 bits), DR = 0xFFFFFFFF (32 bits)
            //IR = 0xEA (16 bits), DR = none
            //IR = 0x0C (16 bits), DR = 0xFFFF (16 bits)
            //IR = 0xEA (16 bits), DR = none
            //IR = 0x09 (16 bits), DR = 0xC0 (8 bits), reconfig
            //IR = 0xEA (16 bits), DR = none


            List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> res = new List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>>();
            res.AddRange(RegWrite(0x0E, 16, (UInt16)0xFFFC, 16));
            res.AddRange(RegWrite(0xEA, 16));
            res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.RUNTEST, 0, 0, null, 0));

            res.AddRange(RegWrite(0x06, 16, new UInt16[] { 0xFFFF, 0xFFFF }, 32));
            res.AddRange(RegWrite(0xEA, 16));
            res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.RUNTEST, 0, 0, null, 0));

            res.AddRange(RegWrite(0x0C, 16, (UInt16)0xFFFF, 16));
            res.AddRange(RegWrite(0xEA, 16));
            res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.RUNTEST, 0, 0, null, 0));

            res.AddRange(RegWrite(0x09, 16, (UInt16)0xC0, 8));
            res.AddRange(RegWrite(0xEA, 16));
            res.Add(new Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>(SVFCmd.RUNTEST, 0, 0, null, 0));


            return res;
        }


        /// <summary>
        /// Executes commands one at a time, keeping the header and trailer sizes, the assumed TAP
        /// state and the ENDDR target as it goes. Progress and cancellation only start after the
        /// first SIR whose IR value is 0xED, and a status error raised during an SIR stops the run
        /// after that command and then throws.
        /// </summary>
        private void PlayCommands(List<Tuple<SVFCmd, UInt32, UInt32, UInt16[], int>> cmds, BackgroundWorker bw = null)
        {
            UInt32 hdr_size = 0;
            UInt32 tdr_size = 0;
            UInt32 hir_size = 0;
            UInt32 tir_size = 0;
            // Playback assumes the TAP starts in IDLE until a STATE command says otherwise.
            JTAGState curr_state = JTAGState.IDLE;
            JTAGState todrstate = JTAGState.IDLE;
            UInt16[] indata;
            int cmdcnt = 0;
            bool jtagerr = false;
            bool bregops = false;

            if (bw != null)
            {
                // -1 is reported before any command runs; percentages follow only once bregops is
                // set.
                bw.ReportProgress(-1);
            }

            SetEnable(true);

            foreach (Tuple<SVFCmd, UInt32, UInt32, UInt16[], int> cmd in cmds)
            {
                switch (cmd.Item1)
                {
                    case SVFCmd.HDR:
                        hdr_size = cmd.Item2;
                        break;

                    case SVFCmd.TDR:
                        tdr_size = cmd.Item2;
                        break;

                    case SVFCmd.HIR:
                        hir_size = cmd.Item2;
                        break;

                    case SVFCmd.TIR:
                        tir_size = cmd.Item2;
                        break;

                    case SVFCmd.STATE:
                        // Only 0 (RESET) and 1 (IDLE) are acted on; other STATE values are
                        // ignored.
                        if (cmd.Item2 == 0)
                        {
                            ResetState();
                            curr_state = JTAGState.RESET;
                        }
                        else if (cmd.Item2 == 1)
                        {
                            IdleState(curr_state);
                            curr_state = JTAGState.IDLE;
                        }
                        break;

                    case SVFCmd.ENDIR:
                        // ENDIR is not tracked; SIR exits use the ENDDR target as well.
                        break;

                    case SVFCmd.ENDDR:
                        todrstate = (JTAGState)cmd.Item2;
                        break;

                    case SVFCmd.RUNTEST:
                        // A time-based RUNTEST clocks 16 TCKs and then sleeps Item2 milliseconds,
                        // with 0 turned into 1 ms; a TCK-based one clocks exactly Item2 cycles.
                        if (cmd.Item3 == 0)
                        {
                            TCKCycles(16);
                            if (cmd.Item2 == 0)
                            {
                                System.Threading.Thread.Sleep(1);
                            }
                            else
                            {
                                System.Threading.Thread.Sleep((int)cmd.Item2);
                            }
                        }
                        else
                        {
                            TCKCycles(cmd.Item2);
                        }
                        break;

                    case SVFCmd.SDR:
                        SDRState(curr_state);
                        // DR padding is shifted as zeros, trailer bits after the data and header
                        // bits before it.
                        indata = ShiftData(cmd.Item4, cmd.Item2, tdr_size, hdr_size, BitState.Low);


                        // After ShiftData the TMS level is set from the ENDDR target, then one TCK
                        // pulse follows.
                        if (todrstate == JTAGState.IDLE)
                        {
                            //Exit1DR
                            SetBits(BitState.NC, BitState.Low, BitState.NC, BitState.NC, BitState.NC, BitState.NC);

                            curr_state = JTAGState.IDLE;
                        }
                        else if (todrstate == JTAGState.DRPAUSE)
                        {
                            //Exit1DR
                            SetBits(BitState.NC, BitState.High, BitState.NC, BitState.NC, BitState.NC, BitState.NC);
                            curr_state = JTAGState.SELECT_DR_SCAN; //probably ok
                        }


                        //do a clock
                        SetBits(BitState.High);
                        SetBits(BitState.Low);


                        curr_state = JTAGState.IDLE;


                        break;
                    
                    case SVFCmd.SIR:

                        UInt32 tmprd;

                        // Two words are joined high half first to get the IR value; any other
                        // length uses only the first word.
                        if (cmd.Item4.Length == 2)
                        {
                            tmprd = ((UInt32)cmd.Item4[0] << 16) | cmd.Item4[1];
                        }
                        else
                        {
                            tmprd = cmd.Item4[0];
                        }

                        // The first 0xED instruction is taken as the start of the data phase, and
                        // progress reporting begins there.
                        if (tmprd  == 0xED)
                        {
                            if (!bregops)
                            {
                                bregops = true;
                                if (bw != null)
                                {
                                    bw.ReportProgress(0);
                                }

                            }
                        }

                        UInt16 iStatus;

                        // The whole IR scan is repeated until bit 0x10 of the captured status is
                        // set.
                        do {

                        SIRState(curr_state);
                        indata = ShiftData(cmd.Item4, cmd.Item2, tir_size, hir_size, BitState.High);


                        if (todrstate == JTAGState.IDLE)
                        {
                            //Exit1DR
                            SetBits(BitState.NC, BitState.Low, BitState.NC, BitState.NC, BitState.NC, BitState.NC);

                            curr_state = JTAGState.IDLE;
                        }
                        else if (todrstate == JTAGState.DRPAUSE)
                        {
                            //Exit1DR
                            SetBits(BitState.NC, BitState.High, BitState.NC, BitState.NC, BitState.NC, BitState.NC);
                            curr_state = JTAGState.SELECT_DR_SCAN; //probably ok
                        }


                        //do a clock
                        SetBits(BitState.High);
                        SetBits(BitState.Low);

                            // With a header the status is the single returned word; without one
                            // the two returned words are joined and their low 10 bits dropped.
                            if (hir_size != 0)
                            {
                                iStatus = indata[0];
                            }
                            else
                            {
                                iStatus = (UInt16)((((UInt32)indata[0] << 16 | indata[1]) >> 10));
                            }

                            // Bit 0x20 sets jtagerr; Item5 is 0 for generated commands, so the
                            // message then carries no source line.
                            if ((iStatus & 0x20) != 0)
                            {
                                Console.WriteLine("Programming error at line: " + (cmd.Item5));
                                jtagerr = true;
                            }
  
                        curr_state = JTAGState.IDLE;

                        } while ((iStatus & 0x10) == 0);
                        

                        break;
                }

                cmdcnt++;

                // Cancellation disables the JTAG output before throwing, so the pins are not left
                // driven.
                if (bw != null & bregops)
                {
                    if (bw.CancellationPending)
                    {
                        SetEnable(false);
                        throw (new Exception(Obsaro.F6.LocalizedStrings.SR.FPGAProg_OperationInterrupted));
                    }

                    // The percentage counts every processed command, including those before the
                    // data phase.
                    bw.ReportProgress((int)((((double)cmdcnt) / cmds.Count) * 100.0));
                
                }

                if (jtagerr)
                {
                    break;
                }

            }

            // Enable is cleared before the error is thrown.
            SetEnable(false);

            if (jtagerr)
            {
                throw (new Exception(Obsaro.F6.LocalizedStrings.SR.FPGAProg_ErrorWhileProgramming));

            }
        }

        /// <summary>
        /// Applies High, Low or NC to each pin bit of the cached value and writes only on change.
        /// The first parameter is TCK, so SetBits(BitState.High) raises TCK. Because equal values
        /// are not written again, clock pulses have to alternate High and Low. Bits 8 to 15 are
        /// kept as they are.
        /// </summary>
        private void SetBits(BitState tck = BitState.NC, BitState tms = BitState.NC, BitState tdi = BitState.NC, BitState en = BitState.NC, BitState final_shift = BitState.NC, BitState shift_ctrl = BitState.NC)
        {
            // The array index is the register bit number: 1 TMS, 2 TCK, 3 TDI, 4 enable, 5
            // final_shift, 7 shift_ctrl; positions 0 and 6 are always NC.
            BitState[] bits = {BitState.NC, tms, tck, tdi, en, final_shift, BitState.NC, shift_ctrl };
            UInt16 tmp = jtagregval;

            for (int i = 0; i < bits.Length; i++)
            {
                if (bits[i] == BitState.High)
                {
                    tmp |= (UInt16)(1 << i);
                }
                else if (bits[i] == BitState.Low)
                {
                    tmp &= (UInt16)~(1 << i);                
                }
            }

            if (tmp != jtagregval)
            {
                JTAGRegWrite(tmp);
                jtagregval = tmp;
            }

        }

        /// <summary>
        /// Keeps the low byte and puts cnt in the high byte, for example 0x0094 with 16 gives
        /// 0x1094; every caller passes at most 16.
        /// </summary>
        private void SetShiftCount(UInt16 cnt)
        {
            UInt16 tmp = (UInt16)(jtagregval & 0xFF);
            tmp |= (UInt16)(cnt << 8);

            if (tmp != jtagregval)
            {
                JTAGRegWrite(tmp);
                jtagregval = tmp;
            }
        }


        private bool TDOSet()
        {
            // Reads the register fresh each time instead of using jtagregval.
            return ((JTAGRegRead() & 0x01) != 0);
        }

        private void SetEnable(bool enable)
        {
            if (enable)
            {
                // The fourth positional argument is the enable bit.
                SetBits(BitState.NC, BitState.NC, BitState.NC, BitState.High);
            }
            else
            {
                SetBits(BitState.NC, BitState.NC, BitState.NC, BitState.Low);
            }
        }

        /// <summary>
        /// TCK low with TMS high, then five TCK pulses, which by IEEE 1149.1 reach Test-Logic-Reset
        /// from any TAP state.
        /// </summary>
        private void ResetState()
        {
            int cnt;


            //move to reset state
            SetBits(tck: BitState.Low, tms: BitState.High, tdi: BitState.NC);

            for (cnt = 0; cnt < 5; cnt++)
            {
                SetBits(BitState.High);
                SetBits(BitState.Low);
            }
            
        }

        /// <summary>
        /// Resets first unless already in RESET, then one TCK pulse with TMS low enters
        /// Run-Test/Idle.
        /// </summary>
        private void IdleState(JTAGState state)
        {
            if (state != JTAGState.RESET)
            {
                ResetState();
            }
            SetBits(BitState.Low, BitState.Low);
            SetBits(BitState.High);
            SetBits(BitState.Low);
        }

        /// <summary>
        /// Walks from Idle with TMS high, low, low over three TCK edges into Shift-DR; from
        /// SELECT_DR_SCAN the first edge is skipped, and any other state passes through IdleState
        /// first.
        /// </summary>
        private void SDRState(JTAGState state)
        {


            if ((state != JTAGState.IDLE) && (state != JTAGState.SELECT_DR_SCAN))
            {
                    IdleState(state);
            }

            if (state != JTAGState.SELECT_DR_SCAN)
            {
                SetBits(BitState.Low, BitState.High);
                SetBits(BitState.High);
            }


            SetBits(BitState.Low, BitState.Low);
            SetBits(BitState.High);
            SetBits(BitState.Low);
            SetBits(BitState.High);
            SetBits(BitState.Low);



            //now we're into shift-dr


        }

        /// <summary>
        /// Walks from Idle with TMS high, high, low, low over four TCK edges into Shift-IR; from
        /// SELECT_DR_SCAN one TMS-high edge is skipped.
        /// </summary>
        private void SIRState(JTAGState state)
        {
            if ((state != JTAGState.IDLE) && (state != JTAGState.SELECT_DR_SCAN))
            {
                IdleState(state);
            }

            if (state != JTAGState.SELECT_DR_SCAN)
            {
                SetBits(BitState.Low, BitState.High);
                SetBits(BitState.High);
                SetBits(BitState.Low);
            }
            else
            {
                SetBits(BitState.Low, BitState.High);
            }

            SetBits(BitState.High);
            SetBits(BitState.Low, BitState.Low);
            SetBits(BitState.High);
            SetBits(BitState.Low);

            SetBits(BitState.High);
            SetBits(BitState.Low);




            //now in shift-ir
        }

        /// <summary>
        /// Clocks cnt TCKs through the hardware shifter in chunks of 16 with TDI data 0, so 40 runs
        /// as 16, 16 and 8. A count of 0 still toggles shift_ctrl but shifts nothing.
        /// </summary>
        private void TCKCycles(UInt32 cnt)
        {
            SetBits(shift_ctrl: BitState.High);
            
            while (cnt > 0)
            {
                if (cnt > 16)
                {
                    SetShiftCount(16);
                    JTAGShiftXfer(0);
                    cnt -= 16;
                }
                else
                {
                    SetShiftCount((UInt16)cnt);
                    JTAGShiftXfer(0);
                    cnt = 0;
                }
            }

            SetBits(shift_ctrl: BitState.Low);
        }

        /// <summary>
        /// Shifts header padding, then the data, then trailer padding, setting final_shift before
        /// whichever transfer ends the scan. Only data words are returned, most significant first,
        /// and the last partial word is right-aligned: with len 8 the returned word is shifted
        /// right by 8.
        /// </summary>
        private UInt16[] ShiftData(UInt16[] datain, UInt32 len, UInt32 tailpad = 0, UInt32 headpad = 0, BitState padval = BitState.High)
        {
            List<UInt16> outputs = new List<UInt16>();
            List<UInt16> outputs_unpadded = new List<UInt16>();
            UInt16 padout,padin;

            //reverse the input data, for some reason...
            UInt16[] indata = datain.Reverse().ToArray();

            if (padval == BitState.High)
            {
                padout = 0xFFFF;
            }
            else
            {
                padout = 0;
            }

            //first shift pad
            SetBits(final_shift: BitState.Low, shift_ctrl: BitState.High);
            SetShiftCount(16);
            while (headpad > 0)
            {
                // Chunks of exactly 16 go through the else branch, which sets the count to 16
                // again.
                if (headpad > 16)
                {
                    padin = JTAGShiftXfer(padout);
                    outputs_unpadded.Add(padin);
                    headpad -= 16;
                }
                else
                {
                    SetShiftCount((UInt16)headpad);
                    padin = JTAGShiftXfer(padout);
                    outputs_unpadded.Add(padin);
                    headpad = 0;
                }
            }

            //now transfer the data
            int datacnt = 0;
            SetShiftCount(16);
            while (len > 0)
            {
                if (len > 16)
                {
                    UInt16 tmp = JTAGShiftXfer(indata[datacnt++]);
                    outputs.Add(tmp);
                    outputs_unpadded.Add(tmp);
                    len -= 16;
                }
                else
                {
                    // final_shift is raised before the last data chunk only when no trailer
                    // follows it.
                    if (tailpad == 0)
                    {
                        SetBits(final_shift: BitState.High);
                    }
                    SetShiftCount((UInt16)len);
                    UInt16 tmp =(UInt16)(JTAGShiftXfer(indata[datacnt++]) >> (16 - (int)len));
                    outputs.Add(tmp);
                    outputs_unpadded.Add(tmp);
                    len = 0;
                }
            }

            //tail pad
            SetShiftCount(16);
            while (tailpad > 0)
            {
                if (tailpad > 16)
                {
                    padin = JTAGShiftXfer(padout);
                    outputs_unpadded.Add(padin);
                    tailpad -= 16;
                }
                else
                {
                    // With a trailer, final_shift is raised before its last chunk instead.
                    SetBits(final_shift: BitState.High);
                    SetShiftCount((UInt16)tailpad);
                    padin = JTAGShiftXfer(padout);
                    outputs_unpadded.Add(padin);
                    tailpad = 0;
                }
            }
            
            // After the hardware scan, TMS is raised, the shift bits are cleared and software
            // gives one TCK pulse with TMS high.
            SetBits(tms: BitState.High);
            SetBits(final_shift: BitState.Low, shift_ctrl: BitState.Low);
            SetBits(BitState.Low);

            SetBits(BitState.High);
            SetBits(BitState.Low);

            outputs.Reverse();
            outputs_unpadded.Reverse();

            return outputs.ToArray();
        }


        /// <summary>
        /// NC leaves a bit as it is in jtagregval; High and Low force it.
        /// </summary>
        private enum BitState
        {
            High,
            Low,
            NC
        }

    }
}
