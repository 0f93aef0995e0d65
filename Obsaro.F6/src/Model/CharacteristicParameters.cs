using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Vector given by magnitude and angle in degrees
    /// </summary>
    public class DoubleVector
    {
        #region Properties

        /// <summary>
        /// Magnitude is unitless here; it carries whatever quantity the owning value assigns to it.
        /// </summary>
        public double Magnitude { get; set; }

        /// <summary>
        /// Angle is in degrees; Real and Imaginary convert it to radians before calling Math.Cos
        /// and Math.Sin.
        /// </summary>
        public double Angle { get; set; }

        public double Real
        {
            get
            {
                // Polar to rectangular conversion, e.g. magnitude 10 at 30 degrees gives a real
                // part of about 8.66.
                return Magnitude * Math.Cos(Angle * Math.PI / 180.0);
            }
        }

        public double Imaginary
        {
            get
            {
                // With magnitude 10 at 30 degrees this gives an imaginary part of 5.
                return Magnitude * Math.Sin(Angle * Math.PI / 180.0);
            }
        }

        #endregion // Properties
    }

    /// <summary>
    /// Models a pre-fault steady-state voltage AND current value
    /// </summary>
    public class SourceValue
    {
        #region Fields


        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets/sets the voltage.
        /// </summary>
        public DoubleVector Voltage { get; set; } = new DoubleVector();

        /// <summary>
        /// Gets/sets the current.
        /// </summary>
        public DoubleVector Current { get; set; } = new DoubleVector();

        #endregion Properties

     } // SourceValue
}
