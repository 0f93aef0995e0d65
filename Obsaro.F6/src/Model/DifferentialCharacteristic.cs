using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Represents a characteristic used to perform differential testing
    /// It has nothing in common with time characteristics
    /// </summary>
    public class DifferentialCharacteristic : Characteristic
    {
        // Private Fields
        #region Private Fields

        private EDiffElement m_eElementType;
        /// <summary>
        /// Rows are a mix of Ibias/Idiff and Ip/Is subclasses; the Ibias/Idiff recalculations cast
        /// every row, so only Ibias/Idiff rows may be stored when ElementType is Ibias_vs_Idiff.
        /// </summary>
        private List<DifferentialTableRowBase> m_cRows = new List<DifferentialTableRowBase>();
        private List<ParameterValue> m_cParameterValues = new List<ParameterValue>();
        #endregion

        #region Inherited Members

        [XmlIgnore()]
        public override ECharacteristic CharacteristicFunction { get; } = ECharacteristic.Differential;
        #endregion

        // Public Properties
        #region Public Properties

        #region XML Serialization Members

        #region ElementType

        /// <summary>
        /// Describes the physical element characterized by this characteristic function
        /// </summary>
        [XmlAttribute("element-type")]
        public EDiffElement ElementType
        {
            get { return m_eElementType; }
            set { m_eElementType = value; }
        }
        #endregion

        #region Rows

        /// <summary>
        /// The rows comprising this differential characteristic
        /// There are to different types of rows for the two types of differential characteristics
        /// </summary>
        [XmlArray("rows")]
        [XmlArrayItem("ibias-idiff-row", typeof(DifferentialTableRowBaseIbiasIdiff))]
        [XmlArrayItem("ip-is-row", typeof(DifferentialTableRowBaseIpIs))]
        public List<DifferentialTableRowBase> Rows
        {
            get { return m_cRows; }
        }
        #endregion

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// This constructor produces an uninitialized characteristic for use only in serialization
        /// </summary>
        public DifferentialCharacteristic()
        {
        }

        /// <summary>
        /// This constructor produces a characteristic with its element type
        /// </summary>
        /// <param name="eType"></param>
        public DifferentialCharacteristic(EDiffElement eType) : this()
        {
            ElementType = eType;
        }
        
        #endregion

        #region Public Methods

        #region AddEntryIbiasIdiff, AddEntryIpIs

        /// <summary>
        /// Add an entry with unset values
        /// </summary>
        public void AddEntryIbiasIdiff()
        {
            // double.MinValue is the "unset" marker throughout this class; the recalculations skip
            // any row that carries it.
            AddEntryIbiasIdiff(double.MinValue, double.MinValue, double.MinValue);
        }

        /// <summary>
        /// Add an Ibias/Idiff entry to the bottom of the table
        /// </summary>
        public void AddEntryIbiasIdiff(double dIbias, double dIdiff, double dSlope)
        {
            DifferentialTableRowBaseIbiasIdiff oRow = new DifferentialTableRowBaseIbiasIdiff();
            oRow.IbiasIp = dIbias;
            oRow.IdiffIs = dIdiff;
            oRow.Slope = dSlope;
            m_cRows.Add(oRow);

        }

        /// <summary>
        /// Add an entry with unset values
        /// </summary>
        public void AddEntryIpIs()
        {
            AddEntryIpIs(double.MinValue, double.MinValue);
        }

        /// <summary>
        /// Add an IP/IS entry to the bottom of the table
        /// </summary>
        public void AddEntryIpIs(double dIp, double dIs)
        {
            DifferentialTableRowBaseIpIs oIpIs = new DifferentialTableRowBaseIpIs();
            oIpIs.IbiasIp = dIp;
            oIpIs.IdiffIs = dIs;
            m_cRows.Add(oIpIs);
        }

        #endregion

        #region InsertSegmentIbiasIdiff, InsertSegmentIpIs

        /// <summary>
        /// Insert an Ibias/Idiff entry with unset values at the target index
        /// </summary>
        /// <param name="ixTarget"> target index within rows to insert the new entry</param>
        public void InsertSegmentIbiasIdiff(int ixTarget)
        {
            InsertSegmentIbiasIdiff(ixTarget, double.MinValue, double.MinValue, double.MinValue);
        }

        /// <summary>
        /// Insert an Ibias/Idiff entry at the target index
        /// </summary>
        /// <param name="ixTarget"> target index within rows to insert the new entry</param>
        public void InsertSegmentIbiasIdiff(int ixTarget, double dIbias, double dIdiff, double dSlope)
        {
            DifferentialTableRowBaseIbiasIdiff oRow = new DifferentialTableRowBaseIbiasIdiff();
            oRow.IbiasIp = dIbias;
            oRow.IdiffIs = dIdiff;
            oRow.Slope = dSlope;
            m_cRows.Insert(ixTarget, oRow);
        }

        /// <summary>
        /// Insert an IP/IS entry with unset values at the target index
        /// </summary>
        /// <param name="ixTarget"> target index within rows to insert the new entry</param>
        public void InsertSegmentIpIs(int ixTarget)
        {
            InsertSegmentIpIs(ixTarget, double.MinValue, double.MinValue);
        }

        /// <summary>
        /// Insert an IP/IS entry at the target index
        /// </summary>
        /// <param name="ixTarget"> target index within rows to insert the new entry</param>
        public void InsertSegmentIpIs(int ixTarget, double dIp, double dIs)
        {
            DifferentialTableRowBaseIpIs oIpIs = new DifferentialTableRowBaseIpIs();
            oIpIs.IbiasIp = dIp;
            oIpIs.IdiffIs = dIs;
            m_cRows.Insert(ixTarget, oIpIs);
        }

        #endregion

        #region Cell Usage

        /// <summary>
        /// Update a current characteristic-table value and its row.
        /// This is called for only Ibias/Idiff characteristics (the Ip/Is characteristics have no dependent calculations).
        /// Recalculate the slopes of the current table row and the previous row as approprirate for a change to one of the
        /// breakpoint coordinates
        /// or recalculate the Idiff value fot the current row and the following rows
        /// if the slope is changed
        /// </summary>
        /// <param name="ixRow"></param>
        /// <param name="sDataMember"></param>
        /// <param name="dNewValue"></param>
        public void UpdateCharacteristicRowValue(int ixRow, string sDataMember, double dNewValue)
        {
            // Unset values and Ip/Is characteristics have no dependent values, so nothing is
            // recalculated.
            if (dNewValue == double.MinValue || ElementType != EDiffElement.Ibias_vs_Idiff)
                return;

            // Recalculate the slopes of the entries above and below where the change was made
            if (sDataMember == "IbiasIp" || sDataMember == "IdiffIs")	// coordinate change
            {
                // A moved breakpoint changes the segment ending at this row and the one starting
                // from it, so the slopes of both this row and the next row are recalculated.
                RecalculateSlope(ixRow);
                RecalculateSlope(ixRow + 1);
            }
            else if (sDataMember == "Slope")	// slope change
            {
                // A new slope moves this row's Idiff, which in turn shifts every later breakpoint,
                // so the update cascades to the end of the table.
                while (ixRow < Rows.Count)
                    RecalculateIdiff(ixRow++);
            }
        }

        /// <summary>
        /// Called only for Ibias/Idiff characteristics (no dependent values for Ip/Is characteristics),
        /// recalculates the slope of row pointed to by the passed index, using the preceeding row as the other point
        /// </summary>
        /// <param name="ixRow"></param>
        private void RecalculateSlope(int ixRow)
        {
            // Row 0 has no preceding point, so it never gets a slope; an index past the end is
            // ignored, which covers the ixRow + 1 call on the last row.
            if (ixRow <= 0 || ixRow >= Rows.Count)
                return;


            DifferentialTableRowBaseIbiasIdiff oNew = (DifferentialTableRowBaseIbiasIdiff)Rows[ixRow];
            DifferentialTableRowBaseIbiasIdiff oOld = (DifferentialTableRowBaseIbiasIdiff)Rows[ixRow - 1];
            double dIbiasLo = oOld.IbiasIp;
            double dIbiasHi = oNew.IbiasIp;
            double dIdiffLo = oOld.IdiffIs;
            double dIdiffHi = oNew.IdiffIs;

            if (dIbiasLo == double.MinValue || dIbiasHi == double.MinValue
                || dIdiffLo == double.MinValue || dIdiffHi == double.MinValue)
                return;

            double dSlope;
            // Equal Idiff values give a slope of 0 even when Ibias is also equal, so a repeated
            // point is flat rather than infinite.
            if (dIdiffLo == dIdiffHi)
                dSlope = 0.0;
            else if (dIbiasLo == dIbiasHi)
                dSlope = double.PositiveInfinity;
            else
                dSlope = 100.0 * (dIdiffHi - dIdiffLo) / (dIbiasHi - dIbiasLo);

            oNew.Slope = dSlope;
        }

        /// <summary>
        /// Called only for Ibias/Idiff characteristics (no dependent values for Ip/Is characteristics),
        /// recalculates the Idiff of row pointed to by the passed index, using the preceeding row as the other point
        /// </summary>
        /// <param name="ixRow"></param>
        private void RecalculateIdiff(int ixRow)
        {
            if (ixRow <= 0)
                return;

            DifferentialTableRowBaseIbiasIdiff oNew = (DifferentialTableRowBaseIbiasIdiff)Rows[ixRow];
            DifferentialTableRowBaseIbiasIdiff oOld = (DifferentialTableRowBaseIbiasIdiff)Rows[ixRow - 1];
            double dIbiasLo = oOld.IbiasIp;
            double dIbiasHi = oNew.IbiasIp;
            double dIdiffLo = oOld.IdiffIs;
            double dSlope = oNew.Slope;

            if (dIbiasLo == double.MinValue || dIbiasHi == double.MinValue
                || dIdiffLo == double.MinValue || dSlope == double.MinValue)
                return;

            // This is the inverse of RecalculateSlope. For example, a lower point of (1,0.3), an
            // Ibias of 3 and a slope of 20 give 0.3 + 2*20/100 = 0.7.
            oNew.IdiffIs = dIdiffLo + (dIbiasHi - dIbiasLo) * oNew.Slope / 100.0;
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Base of a single row of a Differential characteristic
    /// </summary>
    public class DifferentialTableRowBase
    {
        [XmlAttribute("ibias-ip")]
        public double IbiasIp { get; set; }

        [XmlAttribute("idiff-is")]
        public double IdiffIs { get; set; }
    }

    /// <summary>
    /// Describe a single row of a Differential characteristic having type ibias_idiff
    /// </summary>
    public class DifferentialTableRowBaseIbiasIdiff : DifferentialTableRowBase
    {
        [XmlAttribute("slope")]
        public double Slope { get; set; }
    }

    /// <summary>
    /// Describe a single row of a Differential characteristic having type Ip_Is
    /// </summary>
    public class DifferentialTableRowBaseIpIs : DifferentialTableRowBase
    {
    }
}
