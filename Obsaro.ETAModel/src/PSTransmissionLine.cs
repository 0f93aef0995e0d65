/*
 * Maps double-circuit transmission line records between the engine's PSDCktTLineData and the
 * XML-serializable EtaDoubleTransLine, including three 6 by 6 per-kilometre matrices. Each matrix
 * lives in a TwoDimensionalArraySerializer field, which exposes it both as a double[,] for code
 * and as a row list for XML. Reading and writing against the engine always copy exactly 6 by 6
 * values per matrix. The collection converts each line in order and passes the array to
 * SetPSDCktTLineData in one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PowerETAManagedIntf;
using System.Xml.Serialization;
using Obsaro.Util;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// This class is the double transmission line equivalent of the class PSDCktTLineData from the ETA library.
    /// </summary>
    public class EtaDoubleTransLine
    {
        [XmlAttribute()]
        public int DoubleTransLineNo { get; set; }

        [XmlAttribute()]
        public int FromBusCircuit1 { get; set; }

        [XmlAttribute()]
        public int ToBusCircuit1 { get; set; }

        [XmlAttribute()]
        public int FromBusCircuit2 { get; set; }

        [XmlAttribute()]
        public int ToBusCircuit2 { get; set; }

        [XmlAttribute()]
        public double Length_km { get; set; }

        // Note that XmlSerializer has trouble with multidimensional arrays, so they are serialized as lists. 
        // The accessor below will do the conversion from the one to the other.
        private readonly TwoDimensionalArraySerializer<double> m_oRperKm = new TwoDimensionalArraySerializer<double>();
        /// <summary>
        /// Hidden from XmlSerializer, so only the row list below is written; both views go through
        /// the same m_oRperKm.
        /// </summary>
        [XmlIgnore()]
        public double[,] R1perkm
        {
            get { return m_oRperKm.Array; }
            set { m_oRperKm.Array = value; }
        }

        /// <summary>
        /// XmlSerializer reads and writes this list through the getter alone, because the property
        /// has no setter.
        /// </summary>
        [XmlArray("R1perkm-matrix")]
        [XmlArrayItem("R1perkm-row")]
        public List<TwoDimensionalArraySerializer<double>.ArrayRow> RperKmRows
        {
            get { return m_oRperKm.Rows; }
        }

        /// <summary>
        /// The readonly field keeps one serializer for the life of the object, so the matrix and
        /// row views of X1perkm stay tied together.
        /// </summary>
        private readonly TwoDimensionalArraySerializer<double> m_oXperKm = new TwoDimensionalArraySerializer<double>();
        [XmlIgnore()]
        public double[,] X1perkm
        {
            get { return m_oXperKm.Array; }
            set { m_oXperKm.Array = value; }
        }

        [XmlArray("X1perkm-matrix")]
        [XmlArrayItem("X1perkm-row")]
        public List<TwoDimensionalArraySerializer<double>.ArrayRow> XperKmRows
        {
            get { return m_oXperKm.Rows; }
        }

        /// <summary>
        /// Same arrangement as the R and X matrices, here for B1perkm and its row list.
        /// </summary>
        private readonly TwoDimensionalArraySerializer<double> m_oBperKm = new TwoDimensionalArraySerializer<double>();
        [XmlIgnore()]
        public double[,] B1perkm
        {
            get { return m_oBperKm.Array; }
            set { m_oBperKm.Array = value; }
        }

        [XmlArray("B1perkm-matrix")]
        [XmlArrayItem("B1perkm-row")]
        public List<TwoDimensionalArraySerializer<double>.ArrayRow> BperKmRows
        {
            get { return m_oBperKm.Rows; }
        }


        public EtaDoubleTransLine()
            : base()
        { 
        }

        /// <summary>
        /// Each matrix is fixed at 6 by 6, which is 36 values. The engine matrices must be at least
        /// that size, and any extra rows or columns are dropped.
        /// </summary>
        public EtaDoubleTransLine(PSDCktTLineData oData)
            : base()
        {
            this.Length_km = oData.dlengthkm;
            this.DoubleTransLineNo = oData.n2cktTransno;
            this.FromBusCircuit1 = oData.nFromBus1ckt;
            this.ToBusCircuit1 = oData.nToBus1ckt;
            this.FromBusCircuit2 = oData.nFromBus2ckt;
            this.ToBusCircuit2 = oData.nToBus2ckt;
            this.R1perkm = new double[6, 6];
            this.X1perkm = new double[6, 6];
            this.B1perkm = new double[6, 6];

            for (int row = 0; row < 6; row++)
                for (int col = 0; col < 6; col++)
                {
                    this.R1perkm[row, col] = oData.dR1perkm[row, col];
                    this.X1perkm[row, col] = oData.dX1perkm[row, col];
                    this.B1perkm[row, col] = oData.dB1perkm[row, col];
                }
        }


        #region Conversion to Galledor dll PSDCktTLineData class

        /// <summary>
        /// All three local matrices must be at least 6 by 6, for example after building from engine
        /// data or after reading six rows of six from XML. New 6 by 6 engine arrays are created on
        /// every call, so the result shares no array with this object.
        /// </summary>
        internal PSDCktTLineData To_GALLEDOR_class()
        {
            PSDCktTLineData oData = new PSDCktTLineData();

            oData.dlengthkm = this.Length_km;
            oData.n2cktTransno = this.DoubleTransLineNo;
            oData.nFromBus1ckt = this.FromBusCircuit1;
            oData.nToBus1ckt = this.ToBusCircuit1;
            oData.nFromBus2ckt = this.FromBusCircuit2;
            oData.nToBus2ckt = this.ToBusCircuit2;
            oData.dR1perkm = new double[6, 6];
            oData.dX1perkm = new double[6, 6];
            oData.dB1perkm = new double[6, 6];

            for (int row = 0; row < 6; row++)
                for (int col = 0; col < 6; col++)
                {
                    oData.dR1perkm[row, col] = this.R1perkm[row, col];
                    oData.dX1perkm[row, col] = this.X1perkm[row, col];
                    oData.dB1perkm[row, col] = this.B1perkm[row, col];
                }

            return oData;
        }

        #endregion
    }


    /// <summary>
    /// This class is the collection of the wrapped eta data
    /// </summary>
    public class EtaDoubleTransLineCollection : EtaCircuitComponentCollection
    {
        public EtaDoubleTransLine[] TransLines { get; set; }

        public EtaDoubleTransLineCollection()
            : base()
        {
        }

        /// <summary>
        /// Blank lines have every bus number and the length at zero.
        /// </summary>
        public EtaDoubleTransLineCollection(int icTransLines)
            : base()
        {
            this.TransLines = new EtaDoubleTransLine[icTransLines];

            for (int i = 0; i < icTransLines; i++)
                this.TransLines[i] = new EtaDoubleTransLine();
        }

        /// <summary>
        /// Keeps engine order; every line copies its own three matrices from oData[i].
        /// </summary>
        public EtaDoubleTransLineCollection(PSDCktTLineData[] oData)
            : base()
        {
            int icItems = oData.Length;
            this.TransLines = new EtaDoubleTransLine[icItems];

            for (int i = 0; i < icItems; i++)
                this.TransLines[i] = new EtaDoubleTransLine(oData[i]);
        }

        #region Conversion to Galledor dll

        /// <summary>
        /// TransLines must be set first; an empty array returns 0 without calling the wrapper,
        /// otherwise SetPSDCktTLineData's result is returned.
        /// </summary>
        internal override int CopyIntoGalledorDll(PowerETAModeling EtaDllWrapper)
        {
            int icItems = this.TransLines.Length;

            if (icItems > 0)
            {
                PSDCktTLineData[] PSDCktTLineDataCollection = new PSDCktTLineData[icItems];

                for (int i = 0; i < icItems; i++)
                    PSDCktTLineDataCollection[i] = this.TransLines[i].To_GALLEDOR_class();

                return EtaDllWrapper.SetPSDCktTLineData(PSDCktTLineDataCollection);
            }

            else
                return 0;
        }

        #endregion
    }
}
