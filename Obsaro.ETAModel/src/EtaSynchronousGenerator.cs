/*
 * Holds one synchronous generator's data as flat XML attributes and converts it to and from the
 * engine's PSGeneratorData. Data comes in through the PSGeneratorData constructor, is kept only in
 * the public properties, and goes back out through To_GALLEDOR_class, which builds a new engine
 * object from those properties. The parameterless constructor lets the XML serializer create an
 * instance before it fills in the properties. No other state is shared, and the calls need no set
 * order.
 */
using CysaRo;
using System.Xml.Serialization;
using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
    public class EtaSynchronousGenerator
    {
        /// <summary>
        /// With no name given, each attribute is written under the property's own name. Renaming a
        /// property therefore changes the stored attribute name, and existing files can no longer
        /// be read into it.
        /// </summary>
        [XmlAttribute]
        public int GenNo { get; set; } 
        [XmlAttribute]
        public int BusNo { get; set; } 
        [XmlAttribute]
        public int NoOfUnits { get; set; } 
        [XmlAttribute]
        public int Poles { get; set; }
        [XmlAttribute]
        public double MVARating { get; set; }
        [XmlAttribute]
        public double SpVoltage { get; set; }
        [XmlAttribute]
        public double Pscheduleg { get; set; }
        [XmlAttribute]
        public double Qmin { get; set; }
        [XmlAttribute]
        public double Qmax { get; set; }
        [XmlAttribute]
        public double Ra { get; set; }
        [XmlAttribute]
        public double XDdash { get; set; }
        [XmlAttribute]
        public double XQdash { get; set; }
        [XmlAttribute]
        public double Xd { get; set; }
        [XmlAttribute]
        public double Xq { get; set; }
        [XmlAttribute]
        public double Xp { get; set; }
        [XmlAttribute]
        public double XDdoubledash { get; set; }
        [XmlAttribute]
        public double XQdoubledash { get; set; }
        [XmlAttribute]
        public double Tdodash { get; set; }
        [XmlAttribute]
        public double Tqodash { get; set; }
        [XmlAttribute]
        public double Tdodoubledash { get; set; }
        [XmlAttribute]
        public double Tqodoubledash { get; set; }
        [XmlAttribute]
        public double InertiaConst { get; set; }
        [XmlAttribute]
        public double DampingFactor { get; set; }
        [XmlAttribute]
        public double Rn { get; set; }
        [XmlAttribute]
        public double Xn { get; set; }

        #region XmlStuff
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object on read,
        /// then sets each property from its attribute. A property whose attribute is missing keeps
        /// its default of 0.
        /// </summary>
        public EtaSynchronousGenerator()
        { }
        #endregion

        /// <summary>
        /// Copies each engine field one to one with no scaling or checks, so values round-trip
        /// unchanged through To_GALLEDOR_class. A new field must be added here, there and as a
        /// property, or it is lost on save or conversion back.
        /// </summary>
        public EtaSynchronousGenerator(PSGeneratorData oData)
        {
            GenNo = oData.nGenNo;
            BusNo = oData.nBusNo;
            NoOfUnits = oData.nNoOfUnits; 
            Poles = oData.nPoles;
            MVARating = oData.dMVARating;
            SpVoltage = oData.dSpVoltage;
            Pscheduleg = oData.dPscheduleg;
            Qmin = oData.dQmin;
            Qmax = oData.dQmax;
            Ra = oData.dRa;
            XDdash = oData.dXDdash;
            XQdash = oData.dXQdash;
            Xd = oData.dXd;
            Xq = oData.dXq;
            Xp = oData.dXp;
            XDdoubledash = oData.dXDdoubledash;
            XQdoubledash = oData.dXQdoubledash;
            Tdodash = oData.dTdodash;
            Tqodash = oData.dTqodash;
            Tdodoubledash = oData.dTdodoubledash;
            Tqodoubledash = oData.dTqodoubledash;
            InertiaConst = oData.dInertiaConst;
            // The engine field spells it dDampingfactor with a lower-case f. Mapping is by
            // explicit assignment, not by matching names, so the difference is harmless.
            DampingFactor = oData.dDampingfactor;
            Rn = oData.dRn;
            Xn = oData.dXn;
        }

        /// <summary>
        /// Builds a fresh PSGeneratorData on every call from the current property values, mirroring
        /// the constructor field for field. Being internal, it can only be called from within this
        /// assembly.
        /// </summary>
        internal PSGeneratorData To_GALLEDOR_class()
        {
            return new PSGeneratorData
                       {
                           nGenNo = GenNo, nBusNo = BusNo, nNoOfUnits = NoOfUnits, nPoles = Poles, dMVARating = MVARating,
                           dSpVoltage = SpVoltage, dPscheduleg = Pscheduleg, dQmin = Qmin, dQmax = Qmax,
                           dRa = Ra, dXDdash = XDdash, dXQdash = XQdash, dXd = Xd, dXq = Xq, dXp = Xp,
                           dXDdoubledash = XDdoubledash, dXQdoubledash = XQdoubledash, dTdodash = Tdodash, dTqodash = Tqodash,
                           dTdodoubledash = Tdodoubledash, dTqodoubledash = Tqodoubledash, dInertiaConst = InertiaConst,
                           dDampingfactor = DampingFactor, dRn = Rn, dXn = Xn
                       };
        }
    }
}
