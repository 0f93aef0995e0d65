using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Represents the result of a power calculation.  Specifically, constructed to represent the amplitude angle and real and imaginary parts
    /// of a power result caluclation between a voltage and current vector
    /// </summary>
    public class PowerResult
    {
        /// <summary>
        /// Calculate a power result based upon a voltage and current phasor source
        /// </summary>
        public static PowerResult Create(string sPhase,SignalVector oVoltage, SignalVector oCurrent)
        {
            //take the amplitude of the angule and multiply --- however, be sure to use radians for x and y parts
            double r = 0.0;
            // Product of the two peak amplitudes. With peak values, this is twice the power
            // computed from RMS values.
            r = oVoltage.Amplitude * oCurrent.Amplitude;


            double x = 0.0; // angle between voltage and current


            x = oVoltage.Phase_deg - oCurrent.Phase_deg; //angle - angle


            // Math.Cos and Math.Sin take radians. For example, 30° × π/180 ≈ 0.5236.
            x *= Math.PI / 180.0;   //convert degrees to radian



            // Watts = r·cos(x), VARs = r·sin(x). For example, 100 V, 5 A and 30° give 500 product,
            // 433.0 W and 250.0 VAR.
            return new PowerResult()
            {
                Phase = sPhase,
                Watts = r * Math.Cos(x),
                VARs = r * Math.Sin(x)
            };
        }

        /// <summary>
        /// Phase that makes this power result
        /// </summary>
        [XmlAttribute("phase")]
        public string Phase { get; set; }

        /// <summary>
        /// Wattage
        /// </summary>
        [XmlAttribute("watts")]
        public double Watts { get; set; }

        /// <summary>
        /// VARs
        /// </summary>
        [XmlAttribute("VARs")]
        public double VARs { get; set; }
    }
}
