/*
 * Holds the stored parameters of a line with a tap to a third bus and passes them to an
 * EtaThreeTerminalLine for the engine. All values are plain auto-properties rather than formula
 * holders, so there is no formula context to set before copying. Create builds a default line for
 * a given type. CopyToETA copies the parameters field by field and takes the three bus numbers
 * from the ThreeBusConnection it is given, not from the stored bus id properties.
 */
using System.Linq;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.ETAModel.LocalizedStrings;

namespace Obsaro.ETAModel
{
    public class PowerModelThreeTerminalLine
    {
        //
        // Serialized variables
        //

        // Label
        [XmlAttribute("label")]
        public string Label
        {
            get;
            set;
        }

        /// <summary>
        /// FromBusId, ToBusId and TapBusId are serialized with the line, but CopyToETA does not
        /// read them; the bus numbers sent to the engine come from the ThreeBusConnection instead.
        /// </summary>
        [XmlAttribute("from-bus-id")]
        public int FromBusId
        {
            get;
            set;
        }

        [XmlAttribute("to-bus-id")]
        public int ToBusId
        {
            get;
            set;
        }

        [XmlAttribute("tap-bus-id")]
        public int TapBusId
        {
            get;
            set;
        }

        /// <summary>
        /// Serialized as "three-term-line-id" but exposed as BranchNo, which is the number
        /// CopyToETA hands to the engine.
        /// </summary>
        [XmlAttribute("three-term-line-id")]
        public int BranchNo
        {
            get;
            set;
        }

        [XmlAttribute("length-km")]
        public double Length_km
        {
            get;
            set;
        }

        [XmlAttribute("tap-length-km")]
        public double TapLength_km
        {
            get;
            set;
        }

        /// <summary>
        /// A percentage, going by the attribute name; the TAP1 default in Create is 50.
        /// </summary>
        [XmlAttribute("tap-location-%")]
        public double TapLocation
        {
            get;
            set;
        }

        /// <summary>
        /// The main-line values come in two sets, suffixed 1 and 0, each giving R, X and B per km;
        /// the Tap-prefixed set below mirrors them for the tap branch.
        /// </summary>
        [XmlAttribute("R1-per-km")]
        public double R1perkm
        {
            get;
            set;
        }

        [XmlAttribute("X1-per-km")]
        public double X1perkm
        {
            get;
            set;
        }

        [XmlAttribute("B1-per-km")]
        public double B1perkm
        {
            get;
            set;
        }

        [XmlAttribute("R0-per-km")]
        public double R0perkm
        {
            get;
            set;
        }

        [XmlAttribute("X0-per-km")]
        public double X0perkm
        {
            get;
            set;
        }

        [XmlAttribute("B0-per-km")]
        public double B0perkm
        {
            get;
            set;
        }

        [XmlAttribute("R1-tap-per-km")]
        public double TapR1perkm
        {
            get;
            set;
        }

        [XmlAttribute("X1-tap-per-km")]
        public double TapX1perkm
        {
            get;
            set;
        }

        [XmlAttribute("B1-tap-per-km")]
        public double TapB1perkm
        {
            get;
            set;
        }

        [XmlAttribute("R0-tap-per-km")]
        public double TapR0perkm
        {
            get;
            set;
        }

        [XmlAttribute("X0-tap-per-km")]
        public double TapX0perkm
        {
            get;
            set;
        }

        [XmlAttribute("B0-tap-per-km")]
        public double TapB0perkm
        {
            get;
            set;
        }

        public PowerModelThreeTerminalLine()
        {
        }

        /// <summary>
        /// Create the generic case.
        /// </summary>
        public static PowerModelThreeTerminalLine Create(int iBranchNo, e3TerminalLine type, string sDefaultLabel)
        {
            // Number and label are set for every type, so even an unmatched type returns a
            // labelled, numbered line.
            PowerModelThreeTerminalLine oLine = new PowerModelThreeTerminalLine();
            oLine.BranchNo = iBranchNo;
            oLine.Label = sDefaultLabel;

            // Only TAP1 is handled; any other type leaves every length, the tap location and every
            // per-km value at 0.
            switch (type)
            {
                case e3TerminalLine.TAP1:
                    oLine.Length_km = 50.0;
                    oLine.TapLength_km = 25.0;
                    oLine.TapLocation = 50.0;
                    oLine.R1perkm = 0.02;
                    oLine.X1perkm = 0.27;
                    oLine.B1perkm = 0.0000044;
                    oLine.R0perkm = 0.3;
                    oLine.X0perkm = 0.71;
                    oLine.B0perkm = 0.0000028;
                    // In the TAP1 default the tap branch uses the same per-km values as the main
                    // line, so the two differ only in length: 50 km main and 25 km tap.
                    oLine.TapR1perkm = 0.02;
                    oLine.TapX1perkm = 0.27;
                    oLine.TapB1perkm = 0.0000044;
                    oLine.TapR0perkm = 0.3;
                    oLine.TapX0perkm = 0.71;
                    oLine.TapB0perkm = 0.0000028;
                    break;
            }
            return oLine;
        }

        // Transfer the current state to PowerETA and the underlying ETA engine.
        internal void CopyToETA(
            ThreeBusConnection cx,
            EtaThreeTerminalLine oEtaThreeTerminalLine)
        {
            oEtaThreeTerminalLine.BranchNo = BranchNo;
            // The connection's m_TerBus becomes the engine's TapBus.
            oEtaThreeTerminalLine.FromBus = cx.m_FromBus;
            oEtaThreeTerminalLine.ToBus = cx.m_ToBus;
            oEtaThreeTerminalLine.TapBus = cx.m_TerBus;
            // Lengths and per-km values are passed as stored, in km and per km, with no conversion
            // here; Label is not sent.
            oEtaThreeTerminalLine.Length = Length_km;
            oEtaThreeTerminalLine.TapLength = TapLength_km;
            oEtaThreeTerminalLine.TapLocation = TapLocation;

            oEtaThreeTerminalLine.R1_perkm = R1perkm;
            oEtaThreeTerminalLine.X1_perkm = X1perkm;
            oEtaThreeTerminalLine.B1_perkm = B1perkm;
            oEtaThreeTerminalLine.R0_perkm = R0perkm;
            oEtaThreeTerminalLine.X0_perkm = X0perkm;
            oEtaThreeTerminalLine.B0_perkm = B0perkm;
            oEtaThreeTerminalLine.R1Tap_perkm = TapR1perkm;
            oEtaThreeTerminalLine.X1Tap_perkm = TapX1perkm;
            oEtaThreeTerminalLine.B1Tap_perkm = TapB1perkm;
            oEtaThreeTerminalLine.R0Tap_perkm = TapR0perkm;
            oEtaThreeTerminalLine.X0Tap_perkm = TapX0perkm;
            oEtaThreeTerminalLine.B0Tap_perkm = TapB0perkm;
        }
    }
}
