using System;
using System.Collections.Generic;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Captures the fileds for the relay information in the database
    /// </summary>
    public class Relay
    {
        /// <summary>
        /// TestPlans starts as an empty list, so callers can add to it without a null check.
        /// </summary>
        public Relay()
        {
            // Stays Unknown until a test result sets it.
            Status = EPassFail.Unknown;
            TestPlans = new List<TestPlan>();
        }
        #region Properties
        /// <summary>
        /// Id del Relay en la base de datos de resultados
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Last time the FOM was updated
        /// </summary>
        public DateTime? DateModified { get; set; }

        /// <summary>
        /// Last test date
        /// </summary>
        public DateTime? LastRunDate { get; set; }

        /// <summary>
        /// Tester that last ran the test
        /// </summary>
        public string LastRunBy { get; set; }

        /// <summary>
        /// Next test date
        /// </summary>
        public DateTime? DateNextTest { get; set; }

        /// <summary>
        /// Relay Name
        /// </summary>
        public string RelayName { get; set; }

        /// <summary>
        /// Relay Description
        /// </summary>
        public string RelayDescription { get; set; }

        /// <summary>
        /// Relay Function
        /// </summary>
        public string RelayFunction { get; set; }

        /// <summary>
        /// Relay Circuit
        /// </summary>
        public string RelayCircuit { get; set; }

        /// <summary>
        /// Station name
        /// </summary>
        public string RelayStationName { get; set; }

        /// <summary>
        /// Station location
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Relay Serial Number
        /// </summary>
        public string RelaySerialNumber { get; set; }

        /// <summary>
        /// Relay Status
        /// </summary>
        public string RelayStatus { get; set; }

        public string RelayFirmwareVersion { get; set; }
        public string RelayFirmwareDate { get; set; }
        public string ApparatusDescription { get; set; }

        /// <summary>
        /// Overall test status
        /// </summary>
        public EPassFail Status { get; set; }
        /// <summary>
        /// Notes are kept as raw bytes; they are not converted to text in this class.
        /// </summary>
        public byte[] OriginatorNotes { get; set; }
        public byte[] UserNotes { get; set; }


        #region NameplateFields
        /// <summary>
        ///  manufacturer
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        ///  model number
        /// </summary>
        public string ModelNumber { get; set; }

        /// <summary>
        ///  Special ID
        /// </summary>
        public string SpecialID { get; set; }

        public string Company { get; set; }

        public string Division { get; set; }

        /// <summary>
        ///  Asset Tag
        /// </summary>
        public string AssetTag { get; set; }
        public string RegCategoryCode { get; set; }
        /// <summary>
        /// Kept as a double with no unit conversion done here.
        /// </summary>
        public double ReferenceFrequency { get; set; }
        public List<TestPlan> TestPlans { get; set; }
        #endregion 
        #endregion

    }
}
