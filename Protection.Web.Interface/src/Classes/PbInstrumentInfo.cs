/*
 * Summarises one instrument's identifying fields along with the Instrument ids gathered under
 * them. The copy constructor seeds the summary from one Instrument and records its id, and
 * Equals(Instrument) compares the same nine fields the constructor copies, leaving out
 * InstrumentId. Two Instruments that differ only in id therefore both match one summary.
 */
using System;
using System.Collections.Generic;
using Protection.Web.Interface.Model;

namespace Protection.Web.Interface.Classes
{
    public class PbInstrumentInfo
    {
        public string ModelType { get; set; }
        public string SerialNumber { get; set; }
        public string MarketingId { get; set; }
        public string FirmwareBuild { get; set; }
        public string CpuId { get; set; }
        public string CalibrationDate { get; set; }
        public int Options { get; set; }
        public string LastOperator { get; set; }
        public DateTime? LastUsedDate { get; set; }
        public List<Guid> InstrumentIdList { get; set; }
        public int SVCapability { get; set; }
        public string Boards { get; set; }

        /// <summary>
        /// Reports the number of entries in InstrumentIdList, or 0 when the list is null; a summary
        /// built from an Instrument starts at 1.
        /// </summary>
        public int TestRunCount 
        {
            get
            {
                if(InstrumentIdList != null)
                {
                    return InstrumentIdList.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Allocates the list here so a new summary counts 0 and the copy constructor, which chains
        /// to this one, can Add without a null check.
        /// </summary>
        public PbInstrumentInfo()
        {
            InstrumentIdList = new List<Guid>();
        }

        /// <summary>
        /// An overload, not an override of Object.Equals, so collections and == do not use it;
        /// strings compare ordinally and case-sensitively, and LastOperator and LastUsedDate are
        /// not part of the comparison.
        /// </summary>
        public bool Equals(Instrument instrument)
        {
            return ModelType == instrument.ModelType &&
                SerialNumber == instrument.SerialNumber &&
                MarketingId == instrument.MarketingId &&
                FirmwareBuild == instrument.FirmwareBuild &&
                CpuId == instrument.CpuId &&
                CalibrationDate == instrument.CalibrationDate &&
                Options == instrument.Options &&
                SVCapability == instrument.SVCapability &&
                Boards == instrument.Boards;
        }

        public PbInstrumentInfo(Instrument instrument) : this()
        {
            ModelType = instrument.ModelType;
            SerialNumber = instrument.SerialNumber;
            MarketingId = instrument.MarketingId;
            FirmwareBuild = instrument.FirmwareBuild;
            CpuId = instrument.CpuId;
            CalibrationDate = instrument.CalibrationDate;
            Options = instrument.Options;
            SVCapability = instrument.SVCapability;
            Boards = instrument.Boards;
            // Set to DateTime.MinValue instead of null, so HasValue on this field is true from the
            // start.
            LastUsedDate = DateTime.MinValue;
            InstrumentIdList.Add(instrument.InstrumentId);
        }
    }
}
