/*
 * Reads a firmware package file and checks its header checksum. It then either compares the
 * package version with the one an instrument reports, or writes the package into the instrument's
 * flash over an FChannel. FlashLoaderProgram.UploadFirmware runs the job on a BackgroundWorker: it
 * parses the 120-byte header into PackageHeader, PackageVersion and PackageBoot. When flashing, it
 * calls ProgramFirmware three times, and each call sends FlashLoader erase, chunked write, verify
 * and start commands. Progress and errors go out as FlashStatus objects through the worker's
 * progress event, and a flash step that fails after its erase sends an abort before returning
 * false.
 */
using System;
using System.Net;
using System.Linq;
using System.Text;
using System.IO;
using Obsaro.F6.Protocol;
using Obsaro.Communications;
using System.ComponentModel;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Parsed form of the package file's 120-byte header, filled by UploadFirmware field by field
    /// in file order.
    /// </summary>
    public class PackageHeader
    {
        public string PrintableString { get; set; }
        public PackageVersion PkgVersion { get; set; }
        /// <summary>
        /// Flash address of the 24-byte boot structure; ProgramFirmware gets it unchanged, without
        /// the byte swap that StartingRomAddress receives.
        /// </summary>
        public UInt32 BootStructLocationInROM { get; set; }
        public PackageBoot PkgBoot { get; set; }
        /// <summary>
        /// Read from file offset 116; it must equal the wrapping sum of the host-order 32-bit words
        /// in bytes 0 to 115.
        /// </summary>
        public UInt32 PackageCheckSum { get; set; }

        public PackageHeader()
        {
            // The nested objects are created here so UploadFirmware can assign their properties
            // directly while reading the header.
            this.PkgVersion = new PackageVersion();
            this.PkgBoot = new PackageBoot();
        }
    }

    /// <summary>
    /// Boot structure read from header offsets 92 to 115 as six 32-bit values in this property
    /// order.
    /// </summary>
    public class PackageBoot
    {
        public UInt32 StartingRomAddress { get; set; }
        public UInt32 RAMStartAddress { get; set; }
        public UInt32 ROMLength { get; set; }
        public UInt32 CheckSum { get; set; }
        public UInt32 StartLocation { get; set; }
        public UInt32 StructureCheckSum { get; set; }

        /// <summary>
        /// Serializes the six values into 24 bytes at offsets 0, 4, 8, 12, 16 and 20 in property
        /// order. BitConverter is used both when reading the header and here, so the result matches
        /// the header bytes the values came from. UploadFirmware writes this block to
        /// BootStructLocationInROM as its last flash step.
        /// </summary>
        public byte[] GetPackageBootAsBytes()
        {
            byte[] bytes = new byte[24];
            int currentLocation = 0;

            this.GetUintBytes(bytes, StartingRomAddress, currentLocation);
            currentLocation += 4;
            this.GetUintBytes(bytes, RAMStartAddress, currentLocation);
            currentLocation += 4;
            this.GetUintBytes(bytes, ROMLength, currentLocation);
            currentLocation += 4;
            this.GetUintBytes(bytes, CheckSum, currentLocation);
            currentLocation += 4;
            this.GetUintBytes(bytes, StartLocation, currentLocation);
            currentLocation += 4;
            this.GetUintBytes(bytes , StructureCheckSum, currentLocation);

            return bytes;
        }

        /// <summary>
        /// Copies the host-order bytes of uiValue into bytes[index] to bytes[index + 3]; the caller
        /// must leave room for four bytes.
        /// </summary>
        private void GetUintBytes(byte[] bytes, UInt32 uiValue, int index)
        {
            byte[] bReturned = BitConverter.GetBytes(uiValue);
            Array.Copy(bReturned, 0, bytes, index, 4);
        }
    }

    /// <summary>
    /// Each field is decoded from 9 raw bytes, so it may carry trailing '\0' padding.
    /// </summary>
    public class PackageVersion
    {
        public string VersionName { get; set; }
        public string VersionString { get; set; }
        public string VersionDate { get; set; }
        public string VersionTime { get; set; }

        /// <summary>
        /// Compares all four strings ordinally and untrimmed, so the padding must match as well;
        /// null or any object that is not a PackageVersion gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool bVersionEqual = false;
            PackageVersion oPackageVersion = obj as PackageVersion;
            if(oPackageVersion == null)
            {
                return bVersionEqual;
            }

            bVersionEqual = (this.VersionName == oPackageVersion.VersionName &&
                             this.VersionString == oPackageVersion.VersionString &&
                             this.VersionDate == oPackageVersion.VersionDate &&
                             this.VersionTime == oPackageVersion.VersionTime);
            return bVersionEqual;
        }

        /// <summary>
        /// Sums the four string hashes; this throws NullReferenceException if any field is null, a
        /// case Equals tolerates.
        /// </summary>
        public override int GetHashCode()
        {
            int iHash = this.VersionName.GetHashCode() +
                        this.VersionString.GetHashCode() +
                        this.VersionDate.GetHashCode() +
                        this.VersionTime.GetHashCode();
            return iHash;
        }

        public string GetVersionString()
        {
            // Strips '\0' padding and then whitespace from each field, e.g. fields "A\0..",
            // "1.0\0..", "DATE", "TIME" give "A:1.0  DATE-TIME" with two spaces before the date.
            return string.Format("{0}:{1}  {2}-{3}", this.VersionName.Trim('\0').Trim(), this.VersionString.Trim('\0').Trim(), this.VersionDate.Trim('\0').Trim(), this.VersionTime.Trim('\0').Trim());
        }
    }

    /// <summary>
    /// Payload passed as the userState of ReportProgress; the progress handler reads the stage from
    /// FlashProgress and the text from Message.
    /// </summary>
    public class FlashStatus
    {
        public EFlashProgress FlashProgress { get; set; }
        public string Message { get; set; }

        public FlashStatus(EFlashProgress eFlashProgress, string sMsg)
        {
            this.FlashProgress = eFlashProgress;
            this.Message = sMsg;
        }
    }

    /// <summary>
    /// Runs one upload or one version check for the file, channel and mode given to the
    /// constructor.
    /// </summary>
    public class FlashLoaderProgram
    {
        #region Members

        private string m_sFirmwareFile = string.Empty;
        /// <summary>
        /// Shared empty array used as the request data for the Verify and StartProgram commands.
        /// </summary>
        private byte[] abEmpty = new byte[0];
        /// <summary>
        /// When true, UploadFirmware only compares versions and writes nothing to flash.
        /// </summary>
        private bool m_bVerifyOnly;
        private FChannel m_oFChannel;
        #endregion

        public FlashLoaderProgram(FChannel oFChannel, string sFilename, bool bVerifyOnly)
        {
            m_sFirmwareFile = sFilename;
            m_bVerifyOnly = bVerifyOnly;
            m_oFChannel = oFChannel;
        }

        /// <summary>
        /// Meant to run inside DoWork. It returns true after a version check or a full flash, and
        /// false on cancel, an empty file name, a header checksum mismatch or any failed step.
        /// Cancellation is checked only at entry, not between flash steps.
        /// </summary>
        public bool UploadFirmware(BackgroundWorker worker, DoWorkEventArgs workerArgs)
        {
            if (worker.CancellationPending == true)
            {
                workerArgs.Cancel = true;
                return false;
            } 
            
            if (string.IsNullOrEmpty(m_sFirmwareFile))
            {
                return false;
            }

            SendStatus(worker, EFlashProgress.Header, SR.FirmwareUpdateDialog_ReadingHeader);
            UInt32 uiRecalculatedCheckSum = 0;
            UInt32 uiBytesToRead = 0;
            
            //Calculate checksum of the header minus the checksum
            using (BinaryReader reader = new BinaryReader(File.Open(this.m_sFirmwareFile, FileMode.Open)))
            {
                // Sums 29 words covering bytes 0 to 115, which is all of the header except
                // PackageCheckSum at offset 116; in the default unchecked context the additions
                // wrap modulo 2^32.
                while (uiBytesToRead < 116)
                {
                    UInt32 uiData = BitConverter.ToUInt32(reader.ReadBytes(4), 0);
                    uiRecalculatedCheckSum += uiData;
                    uiBytesToRead += 4;
                }
                reader.Close();
            }
            
            FileInfo oInfo  = new FileInfo(this.m_sFirmwareFile);
            
            UInt32 uiPackageLength = (UInt32)(oInfo.Length);
            //Add buffer for I/O
            byte[] abPackageData = new byte[uiPackageLength + 256];

            //Get Header Information
            PackageHeader oPackageHeader = new PackageHeader();
            using (BinaryReader reader = new BinaryReader(File.Open(this.m_sFirmwareFile, FileMode.Open)))
            {
                // Header layout: 50-byte text at 0, four 9-byte version fields at 50 to 85, 2
                // skipped bytes, BootStructLocationInROM at 88, the boot structure at 92 to 115,
                // and PackageCheckSum at 116.
                oPackageHeader.PrintableString = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(50));
                oPackageHeader.PkgVersion.VersionName = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(9));
                oPackageHeader.PkgVersion.VersionString = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(9));
                oPackageHeader.PkgVersion.VersionDate = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(9));
                oPackageHeader.PkgVersion.VersionTime = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(9));
                reader.ReadBytes(2);
                oPackageHeader.BootStructLocationInROM = (UInt32)System.BitConverter.ToUInt32(reader.ReadBytes(4), 0);
                oPackageHeader.PkgBoot.StartingRomAddress = (UInt32)System.BitConverter.ToUInt32(reader.ReadBytes(4), 0);
                oPackageHeader.PkgBoot.RAMStartAddress = (UInt32)System.BitConverter.ToUInt32(reader.ReadBytes(4), 0);
                oPackageHeader.PkgBoot.ROMLength = (UInt32)System.BitConverter.ToUInt32(reader.ReadBytes(4), 0);
                oPackageHeader.PkgBoot.CheckSum = (UInt32)System.BitConverter.ToUInt32(reader.ReadBytes(4), 0);
                oPackageHeader.PkgBoot.StartLocation = (UInt32)System.BitConverter.ToUInt32(reader.ReadBytes(4), 0);
                oPackageHeader.PkgBoot.StructureCheckSum = (UInt32)System.BitConverter.ToUInt32(reader.ReadBytes(4), 0);
                oPackageHeader.PackageCheckSum = (UInt32)System.BitConverter.ToUInt32(reader.ReadBytes(4), 0);
                // Everything after the 120-byte header is the flash image, e.g. a 10,120-byte file
                // gives 10,000 image bytes.
                abPackageData = reader.ReadBytes((int)(uiPackageLength - 120));
                reader.Close();
            }

            //Data Integrity Check
            if(oPackageHeader.PackageCheckSum != uiRecalculatedCheckSum)
            {
                // Reached when the recalculated sum differs from the stored one; nothing has been
                // sent to the instrument at this point.
                SendStatus(worker, EFlashProgress.Error, SR.FirmwareUpdateDialog_PkgChecksumFailed);
                return false;
            }


            // Verify mode only queries the instrument; both a match and a mismatch return true, so
            // the caller learns the outcome from the VersionVerify message.
            if(m_bVerifyOnly)
            {
                PackageVersion oInstrumentVersion = null;
                string sMsg = string.Empty;
                //Actual read/verify
                if(! this.FlashLoaderVersion(this.m_oFChannel, worker, out oInstrumentVersion))
                {
                    sMsg = SR.FirmwareUpdateDialog_ReadFailure;
                    SendStatus(worker, EFlashProgress.VersionVerify, sMsg);
                    return false;
                }

                //Done with read need to check version and send complete message.
                if (oPackageHeader.PkgVersion.Equals(oInstrumentVersion))
                {
                    // Equals compared the untrimmed fields, while the message shows the trimmed
                    // strings from GetVersionString.
                    sMsg = SR.FirmwareUpdateDialog_VersionMatch(oPackageHeader.PkgVersion.GetVersionString(),
                                                                            oInstrumentVersion.GetVersionString(),
                                                                            System.Environment.NewLine);
                }
                else
                {
                    sMsg = SR.FirmwareUpdateDialog_VersionMisMatch(oPackageHeader.PkgVersion.GetVersionString(),
                                                                               oInstrumentVersion.GetVersionString(),
                                                                               System.Environment.NewLine);
                }
                SendStatus(worker, EFlashProgress.VersionVerify, sMsg);
                return true;
            } 
            else
            {
                //Clear out BootStruct
                byte[] dataBytes = new byte[24];
                // A 24-byte block of 0xFF is programmed over the boot structure first, then the
                // image is written, and the real boot structure is written last. If the image step
                // fails, the region therefore holds the 0xFF bytes rather than the previous
                // structure.
                for (int i = 0; i < 24; i++)
                {
                    dataBytes[i] = 0xFF;
                }
                if(!this.ProgramFirmware(m_oFChannel, dataBytes, 24, (UInt32)oPackageHeader.BootStructLocationInROM, worker, EFlashProgress.EmptyBytes))
                {                    
                    SendStatus(worker, EFlashProgress.Error, SR.FirmwareUpdateDialog_ProgramBootStructEmpty);
                    return false;
                }
                
                //Program Image and update status.
                if(!this.ProgramFirmware(m_oFChannel, abPackageData, (UInt32)abPackageData.Length, GetHostToNetworkOrder(oPackageHeader.PkgBoot.StartingRomAddress), worker, EFlashProgress.PackageData))
                {
                    // Reached when the image write fails; the image address was StartingRomAddress
                    // after the GetHostToNetworkOrder byte swap.
                    SendStatus(worker, EFlashProgress.Error, SR.FirmwareUpdateDialog_ProgramData);
                    return false;
                }

                //Write bootstruct and update status.
                if(!this.ProgramFirmware(m_oFChannel, oPackageHeader.PkgBoot.GetPackageBootAsBytes(), 24, oPackageHeader.BootStructLocationInROM, worker, EFlashProgress.PackageBoot))
                {               
                    SendStatus(worker, EFlashProgress.Error, SR.FirmwareUpdateDialog_ProgramBootStruct);
                    return false;
                }
                        
                
                // Done is reported only after all three ProgramFirmware calls have succeeded.
                SendStatus(worker, EFlashProgress.Done, SR.FirmwareUpdateDialog_Complete);
            }

            return true;
        }

        /// <summary>
        /// Sends GetVersions with an empty payload and parses the reply. A reply counts only if
        /// Execute replaced Data with an array other than abLength, because the check compares
        /// references. The out value is set in finally on every path, so a replaced Data is parsed
        /// even after an exception, while the method still returns false. A reply shorter than 38
        /// bytes makes the parse throw from inside finally.
        /// </summary>
        public bool FlashLoaderVersion(FChannel oChannel, BackgroundWorker worker, out PackageVersion oInstrumentVersion)
        {
            bool bCommsSuccessful = true;
            FlashLoader oFlashProgram = new FlashLoader();
            byte[] abLength = new byte[0];
            try
            {
                oFlashProgram.BaseAddress = 0x000;
                oFlashProgram.FlashAction = EFlashAction.GetVersions;                
                oFlashProgram.Length = 0;
                oFlashProgram.Data = abLength;
                oFlashProgram.Execute(oChannel);
            }
            catch (Exception ex)
            {
                SendStatus(worker, EFlashProgress.Error, ex.Message);
                bCommsSuccessful = false;
            }
            finally 
            {            
                if(oFlashProgram.Data != abLength)
                {
                    oInstrumentVersion = GetInstrumentVersion(oFlashProgram.Data);
                }
                else
                {
                    oInstrumentVersion = null;
                    bCommsSuccessful = false;
                }
            }

            return bCommsSuccessful;
        }

        /// <summary>
        /// The percentage is always 0 and the real state travels in FlashStatus; ReportProgress
        /// throws InvalidOperationException unless the worker has WorkerReportsProgress set.
        /// </summary>
        private static void SendStatus(BackgroundWorker worker, EFlashProgress eFlashProgress, string sMsg)
        {
            FlashStatus oFlashStatus = new FlashStatus(eFlashProgress, sMsg);
            worker.ReportProgress(0, oFlashStatus);
        }

        /// <summary>
        /// The reply has 2 leading bytes and then four 9-byte fields at offsets 2, 11, 20 and 29,
        /// so it needs at least 38 bytes or Array.Copy throws. The same 9-byte buffer is reused,
        /// and each field is decoded before the next copy overwrites it.
        /// </summary>
        private PackageVersion GetInstrumentVersion(byte[] abVersionData)
        {
            byte[] abVersion = new byte[9];
            PackageVersion oReturnVersion = new PackageVersion();
            //Starting at byte 2 because from instrument it is in format: { EFlashAction("get_version), "Package Version Number", "Firmware Version Number", "Package Build Date", "Package Build Time" }
            int iCurrentLocation = 2;
            int iVersionSize = 9;
            System.Array.Copy(abVersionData, iCurrentLocation, abVersion, 0, iVersionSize);
            oReturnVersion.VersionName = System.Text.Encoding.UTF8.GetString(abVersion);
            iCurrentLocation += iVersionSize;
            System.Array.Copy(abVersionData, iCurrentLocation, abVersion, 0, iVersionSize);
            oReturnVersion.VersionString = System.Text.Encoding.UTF8.GetString(abVersion);
            iCurrentLocation += iVersionSize;
            System.Array.Copy(abVersionData, iCurrentLocation, abVersion, 0, iVersionSize);
            oReturnVersion.VersionDate = System.Text.Encoding.UTF8.GetString(abVersion);
            iCurrentLocation += iVersionSize;
            System.Array.Copy(abVersionData, iCurrentLocation, abVersion, 0, iVersionSize);
            oReturnVersion.VersionTime = System.Text.Encoding.UTF8.GetString(abVersion);

            return oReturnVersion;
        }

        /// <summary>
        /// Sends Abort with no payload; exceptions from Execute propagate to the caller, including
        /// out of ProgramFirmware's catch block.
        /// </summary>
        public void AbortFlash(FChannel oChannel)
        {            
            FlashLoader oFlashProgram = new FlashLoader();            
            oFlashProgram.Length = 0;
            oFlashProgram.BaseAddress = 0;
            oFlashProgram.FlashAction = EFlashAction.Abort;
            oFlashProgram.Data = new byte[0];
            oFlashProgram.Execute(oChannel);
        }

        /// <summary>
        /// Erases uiDataLength bytes at uiStartAddress and writes dataBytes in 512-byte chunks. It
        /// then asks the device for a checksum of the range and compares it with one computed
        /// locally, sending StartProgram when they match. dataBytes must hold at least uiDataLength
        /// bytes.
        /// </summary>
        public bool ProgramFirmware(FChannel oChannel, byte[] dataBytes, UInt32 uiDataLength, UInt32 uiStartAddress, BackgroundWorker worker, EFlashProgress eFlashProgress)
        {
            UInt32 uiCurrentAddress = uiStartAddress;
            // Abort is sent only once the erase command has returned; a failure during the erase
            // itself sends no abort.
            bool bEraseSuccessful = false; //Flag to know so we can abort Erase later,
            try
            {

                SendStatus(worker, eFlashProgress, SR.FirmwareUpdateDialog_CreatingFlash);

                //Erase selected section
                FlashLoader oFlashProgram = new FlashLoader();
                oFlashProgram.Length = uiDataLength;
                oFlashProgram.BaseAddress = uiStartAddress;
                oFlashProgram.FlashAction = EFlashAction.EraseFlash;
                oFlashProgram.Execute(oChannel);
                bEraseSuccessful = true;

                //Program to selected bytes.
                UInt32 uiBytesRemaining = uiDataLength;
                const ushort BYTE_TRANSFER_SEGMENT = 512;

                //WriteData to Flash
                int iCurrentLocation = 0;
                // Example: 1300 bytes go out as chunks of 512, 512 and 276 at uiStartAddress,
                // uiStartAddress + 512 and uiStartAddress + 1024; a zero length skips the loop.
                while (uiBytesRemaining > 0)
                {
                    SendStatus(worker, eFlashProgress, SR.FirmwareUpdateDialog_RemainingBytes(uiBytesRemaining));
                    
                    uint uiTempFlashSize;

                    if (uiBytesRemaining < BYTE_TRANSFER_SEGMENT)
                    {
                        uiTempFlashSize = uiBytesRemaining;
                    }
                    else
                    {
                        uiTempFlashSize = BYTE_TRANSFER_SEGMENT;
                    }
                    byte[] FlashData = new byte[uiTempFlashSize];
                 
                    int endLocation = iCurrentLocation + (int)uiTempFlashSize;
                    int j = 0;


                    for (int i = iCurrentLocation; i < endLocation; i++)
                    {
                        FlashData[j++] = dataBytes[i];
                    }

                    oFlashProgram.BaseAddress = uiCurrentAddress;
                    oFlashProgram.Length = uiTempFlashSize;
                    oFlashProgram.FlashAction = EFlashAction.Write;
                    oFlashProgram.Data = FlashData;

                    oFlashProgram.Execute(oChannel);

                    uiBytesRemaining -= uiTempFlashSize;
                    uiCurrentAddress += uiTempFlashSize;
                    iCurrentLocation += (int)uiTempFlashSize;
                }

                //Verify Checksum
                SendStatus(worker, eFlashProgress, SR.FirmwareUpdateDialog_VerifyingChecksums);
                iCurrentLocation = 0;
                UInt32 uiCalculatedChecksum = 0;
                byte[] bWorking = new byte[4];

                // Sums 4-byte words and zero-pads the last partial word, e.g. 6 bytes give b0 b1
                // b2 b3 and b4 b5 00 00. GetHostToNetworkOrder swaps each word, so on a
                // little-endian host it is read big-endian, and the sum wraps modulo 2^32.
                for (int i = 0; i < uiDataLength; i += 4)
                {
                    bWorking[0] = 0;
                    bWorking[1] = 0;
                    bWorking[2] = 0;
                    bWorking[3] = 0;
                    if (i < uiDataLength)
                    {
                        bWorking[0] = dataBytes[i];
                    }
                    if (i + 1 < uiDataLength)
                    {
                        bWorking[1] = dataBytes[i + 1];
                    }
                    if (i + 2 < uiDataLength)
                    {
                        bWorking[2] = dataBytes[i + 2];
                    }
                    if (i + 3 < uiDataLength)
                    {
                        bWorking[3] = dataBytes[i + 3];
                    }
                    uiCalculatedChecksum += GetHostToNetworkOrder(System.BitConverter.ToUInt32(bWorking, 0));
                }

                oFlashProgram.BaseAddress = uiStartAddress;
                oFlashProgram.Length = uiDataLength;
                oFlashProgram.FlashAction = EFlashAction.Verify;
                oFlashProgram.Data = this.abEmpty;

                oFlashProgram.Execute(oChannel);

                UInt32 uiProgrammedChecksum = 0;

                // The device checksum comes from reply bytes 2 to 5, swapped the same way. A reply
                // of 5 bytes or fewer leaves 0, which matches only if the local sum is also 0.
                if (oFlashProgram.Data.Length > 5)
                {
                    uiProgrammedChecksum = GetHostToNetworkOrder(System.BitConverter.ToUInt32(new byte[] {oFlashProgram.Data[2], oFlashProgram.Data[3], oFlashProgram.Data[4],oFlashProgram.Data[5]}, 0));
                }
                

                if (uiProgrammedChecksum == uiCalculatedChecksum)
                {
                    //Rebooting is done by sending StartProgram, which actual reboot the processor.
                    oFlashProgram.BaseAddress = uiStartAddress;
                    oFlashProgram.Length = uiDataLength;
                    oFlashProgram.FlashAction = EFlashAction.StartProgram;
                    oFlashProgram.Data = this.abEmpty;
                    oFlashProgram.Execute(oChannel);
                }
                else
                {
                    // On a checksum mismatch the erased range is aborted before the error is
                    // reported.
                    if(bEraseSuccessful)
                    {
                        this.AbortFlash(oChannel);
                    }
                    
                    SendStatus(worker, EFlashProgress.Error, SR.FirmwareUpdateDialog_ChecksumMismatch);
                    return false;
                }

            }
            catch (Exception ex)
            {
                if(bEraseSuccessful)
                {
                    this.AbortFlash(oChannel);
                }
                   
                SendStatus(worker, EFlashProgress.Error, ex.Message);
                return false;
            }
            // This success status is sent after StartProgram has been issued for the range.
            SendStatus(worker, eFlashProgress, SR.FirmwareUpdateDialog_ProgrammingFlash);
            return true;
        }

        /// <summary>
        /// Reinterprets the bits as int and lets IPAddress.HostToNetworkOrder reverse the bytes on
        /// a little-endian host, with no change on a big-endian one, then casts back. For example,
        /// 0x00010000 becomes 0x00000100 on a little-endian host.
        /// </summary>
        private static UInt32 GetHostToNetworkOrder(UInt32 uiStartAddress)
        {
            return (uint)System.Net.IPAddress.HostToNetworkOrder((int)(uiStartAddress));
        }
    }
}
