/*
 * Holds one double-circuit line as three 6×6 matrices (R, X, B), plus two labels, four bus ids, a
 * line number and a length, all of which can be written to and read from XML. Each matrix lives in
 * a TwoDimensionalArraySerializer. XmlSerializer skips the array property and writes and reads the
 * matching Rows list instead. Create builds a default instance. CopyToETA then passes the numbers
 * to an EtaDoubleTransLine, along with the four buses taken from a FourBusConnection.
 */
using System;
using Obsaro.Util;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.ETAModel
{
    public class PowerModelDoubleTransLine
    {
        #region Serialization Elements

        /// <summary>
        /// The field is readonly, so the Rperkm array property and the RperKmRows list always go
        /// through this one serializer instance. The X and B matrices follow the same pattern.
        /// </summary>
        private readonly TwoDimensionalArraySerializer<double> m_oRperKm = new TwoDimensionalArraySerializer<double>();

        [XmlIgnore]
        public double[,] Rperkm
        {
            get { return m_oRperKm.Array; }
            set { m_oRperKm.Array = value; }
        }

        [XmlArray("Phase-Resistance-matrix")]
        [XmlArrayItem("R-matrix-row")]
        public List<TwoDimensionalArraySerializer<double>.ArrayRow> RperKmRows
        {
            // There is no setter because XmlSerializer fills a collection property by adding items
            // to the list the getter returns, so rows can still be read back from XML.
            get { return m_oRperKm.Rows; }
        }

        private readonly TwoDimensionalArraySerializer<double> m_oXperKm = new TwoDimensionalArraySerializer<double>();

        [XmlIgnore]
        public double[,] Xperkm
        {
            get { return m_oXperKm.Array; }
            set { m_oXperKm.Array = value; }
        }

        [XmlArray("Phase-Reactance-matrix")]
        [XmlArrayItem("X-matrix-row")]
        public List<TwoDimensionalArraySerializer<double>.ArrayRow> XperKmRows
        {
            get { return m_oXperKm.Rows; }
        }

        private readonly TwoDimensionalArraySerializer<double> m_oBperKm = new TwoDimensionalArraySerializer<double>();

        [XmlIgnore]
        public double[,] Bperkm
        {
            get { return m_oBperKm.Array; }
            set { m_oBperKm.Array = value; }
        }

        [XmlArray("Phase-Admittance-matrix")]
        [XmlArrayItem("B-matrix-row")]
        public List<TwoDimensionalArraySerializer<double>.ArrayRow> BperKmRows
        {
            get { return m_oBperKm.Rows; }
        }

        [XmlAttribute("label1")]
        public string Label1 { get; set; }

        [XmlAttribute("label2")]
        public string Label2 { get; set; }

        [XmlAttribute("from-bus1-id")]
        public int FromBus1Id { get; set; }

        [XmlAttribute("to-bus1-id")]
        public int ToBus1Id { get; set; }

        [XmlAttribute("from-bus2-id")]
        public int FromBus2Id { get; set; }

        [XmlAttribute("to-bus2-id")]
        public int ToBus2Id { get; set; }

        [XmlAttribute("dbl-line-id")]
        public int DoubleTransLineNo { get; set; }

        [XmlAttribute("length-km")]
        public double Length_km { get; set; }


        #endregion

        #region Constructors

        public PowerModelDoubleTransLine()
        {
        }

        public static PowerModelDoubleTransLine Create(int iDoubleTransLineNo, eDTransLine type, string sDefaultLabel1, string sDefaultLabel2)
        {
            var oRetval = new PowerModelDoubleTransLine();
            oRetval.DoubleTransLineNo = iDoubleTransLineNo;
            oRetval.Label1 = sDefaultLabel1;
            oRetval.Label2 = sDefaultLabel2;
            // All three matrices start as 6×6 arrays of zeros. CopyToETA later indexes 0..5 in
            // both dimensions, so it expects these sizes.
            oRetval.Rperkm = new double[6, 6];
            oRetval.Xperkm = new double[6, 6];
            oRetval.Bperkm = new double[6, 6];

            // Only DLine1 gets values here. Any other type keeps all-zero matrices and a Length_km
            // of 0, and gets only the number and labels.
            if (type == eDTransLine.DLine1)
            {
                oRetval.Length_km = 160;
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        // Each diagonal entry gets one value and every off-diagonal entry gets
                        // another, so each matrix is symmetric. For example, Xperkm[2,2] is 0.58,
                        // while Xperkm[2,5] and Xperkm[5,2] are both 0.26.
                        if (i == j)
                        {
                            oRetval.Rperkm[i, j] = 0.123;
                            oRetval.Xperkm[i, j] = 0.58;
                            oRetval.Bperkm[i, j] = 4.6e-6;
                        }

                        else
                        {
                            oRetval.Rperkm[i, j] = 0.107;
                            oRetval.Xperkm[i, j] = 0.26;
                            oRetval.Bperkm[i, j] = -0.546e-6;
                        }
                    }
                }
            }

            return oRetval;
        }
        #endregion Constructors

        #region Interface

        /// <summary>
        /// The four bus values copied to the engine come from cx, not from the FromBus1Id…ToBus2Id
        /// properties of this object.
        /// </summary>
        internal void CopyToETA(FourBusConnection cx, EtaDoubleTransLine oEtaDoubleTransLine)
        {
            oEtaDoubleTransLine.DoubleTransLineNo = DoubleTransLineNo;
            oEtaDoubleTransLine.FromBusCircuit1 = cx.m_FromBus1;
            oEtaDoubleTransLine.ToBusCircuit1 = cx.m_ToBus1;
            oEtaDoubleTransLine.FromBusCircuit2 = cx.m_FromBus2;
            oEtaDoubleTransLine.ToBusCircuit2 = cx.m_ToBus2;
            oEtaDoubleTransLine.Length_km = Length_km;

            // New arrays are allocated and filled element by element, so the engine object gets
            // its own 6×6 arrays. Rperkm, Xperkm and Bperkm must be non-null and at least 6×6, or
            // the copy loop throws.
            oEtaDoubleTransLine.R1perkm = new double[6, 6];
            oEtaDoubleTransLine.X1perkm = new double[6, 6];
            oEtaDoubleTransLine.B1perkm = new double[6, 6];
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    oEtaDoubleTransLine.R1perkm[i, j] = Rperkm[i, j];
                    oEtaDoubleTransLine.X1perkm[i, j] = Xperkm[i, j];
                    oEtaDoubleTransLine.B1perkm[i, j] = Bperkm[i, j];
                }
            }
        }
        #endregion Interface
    }
}
