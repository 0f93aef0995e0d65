/*
 * Converts complex values between Cartesian form (real, imaginary) and polar form (magnitude,
 * angle in degrees), for plain doubles, single Vectors and Vector arrays. Vector keeps either form
 * in the same two fields, _realOrMag and _imagOrAngle, so callers must track which form a value is
 * in. Every Cartesian-to-polar path takes its angle from CalculateAngle, which returns degrees in
 * the range (-180, 180]. Every polar-to-Cartesian path converts degrees to radians before calling
 * Math.Cos and Math.Sin.
 */
using System;

namespace Obsaro.FControl.PowerSystemModelControls
{
    public class Conversion
    {
        public Conversion()
        {
        }

        /// <summary>
        /// Magnitude is the Euclidean length sqrt(r² + x²). For example, resistance 3 and reactance
        /// 4 give magnitude 5 and angle 53.13 degrees.
        /// </summary>
        public void CartesianToPolar(double resistance, double reactance, ref double magnitude, ref double angle)
        {
            magnitude = Math.Sqrt(Math.Pow(resistance, 2) + Math.Pow(reactance, 2));
            angle = CalculateAngle(resistance, reactance);
        }

        /// <summary>
        /// The result is written into vectorPolar's two fields; vectorCartesian is only read.
        /// </summary>
        public void CartesianToPolar(Vector vectorCartesian, ref Vector vectorPolar)
        {
            vectorPolar._realOrMag = Math.Sqrt(Math.Pow(vectorCartesian._realOrMag, 2) + Math.Pow(vectorCartesian._imagOrAngle, 2));
            vectorPolar._imagOrAngle = CalculateAngle(vectorCartesian._realOrMag, vectorCartesian._imagOrAngle);
        }

        public Vector CartesianToPolar(Vector vectorCartesian)
        {
            Vector vectorPolar = new Vector();
            vectorPolar._realOrMag = Math.Sqrt(Math.Pow(vectorCartesian._realOrMag, 2) + Math.Pow(vectorCartesian._imagOrAngle, 2));
            vectorPolar._imagOrAngle = CalculateAngle(vectorCartesian._realOrMag, vectorCartesian._imagOrAngle);
            return vectorPolar;
        }

        /// <summary>
        /// Builds a new array of the same length, so an empty input returns an empty array. Each
        /// element is converted on its own, as in the single-vector overload.
        /// </summary>
        public Vector[] CartesianToPolar(Vector[] vectorCartesian)
        {
            Vector[] vectorPolar = new Vector[vectorCartesian.Length];
            for (int i = 0; i < vectorCartesian.Length; i++)
            {
                vectorPolar[i]._realOrMag = Math.Sqrt(Math.Pow(vectorCartesian[i]._realOrMag, 2) + Math.Pow(vectorCartesian[i]._imagOrAngle, 2));
                vectorPolar[i]._imagOrAngle = CalculateAngle(vectorCartesian[i]._realOrMag, vectorCartesian[i]._imagOrAngle);
            }
            return vectorPolar;
        }

        /// <summary>
        /// Expects the angle in degrees. For example, magnitude 2 at 60 degrees gives resistance 1
        /// and reactance 1.732. The conversion to radians changes only the local copy of angle.
        /// </summary>
        public void PolarToCartesian(double magnitude, double angle, ref double resistance, ref double reactance)
        {
            angle = angle * (Math.PI / 180);// Convert angle to radian to use cos or sin function
            resistance = magnitude * Math.Cos(angle);
            reactance = magnitude * Math.Sin(angle);
        }

        public void PolarToCartesian(Vector vectorPolar, ref Vector vectorCartesian)
        {
            // The angle field of the vectorPolar parameter is overwritten with radians here, so
            // the next two lines read radians.
            vectorPolar._imagOrAngle = vectorPolar._imagOrAngle * (Math.PI / 180); // Convert angle to radian to use cos or sin function
            vectorCartesian._realOrMag = vectorPolar._realOrMag * Math.Cos(vectorPolar._imagOrAngle);
            vectorCartesian._imagOrAngle = vectorPolar._realOrMag * Math.Sin(vectorPolar._imagOrAngle);
        }

        public Vector PolarToCartesian(Vector vectorPolar)
        {
            Vector vectorCartesian = new Vector(0, 0);
            vectorPolar._imagOrAngle = vectorPolar._imagOrAngle * (Math.PI / 180); // Convert angle to radian to use cos or sin function
            vectorCartesian._realOrMag = vectorPolar._realOrMag * Math.Cos(vectorPolar._imagOrAngle);
            vectorCartesian._imagOrAngle = vectorPolar._realOrMag * Math.Sin(vectorPolar._imagOrAngle);
            return vectorCartesian;
        }

        /// <summary>
        /// Unlike the single-vector overloads, this converts degrees to radians inline and never
        /// writes to the input elements.
        /// </summary>
        public Vector[] PolarToCartesian(Vector[] vectorPolar)
        {
            Vector[] vectorCartesian = new Vector[vectorPolar.Length];
            for (int i = 0; i < vectorPolar.Length; i++)
            {
                vectorCartesian[i]._realOrMag = vectorPolar[i]._realOrMag * Math.Cos(vectorPolar[i]._imagOrAngle * (Math.PI / 180)); // Convert angle to radian to use cos or sin function
                vectorCartesian[i]._imagOrAngle = vectorPolar[i]._realOrMag * Math.Sin(vectorPolar[i]._imagOrAngle * (Math.PI / 180));
                
            }
            return vectorCartesian;
        }

        /// <summary>
        /// Computes a base angle from |reactance| / |resistance|, which lies between 0 and 90
        /// degrees, then moves it into the right quadrant from the signs. Worked cases: (-1, 1)
        /// gives 45 and then 180 - 45 = 135; (1, -1) gives -45; (-1, -1) gives -180 + 45 = -135;
        /// (-1, 0) gives 0 and then 180.
        /// </summary>
        private double CalculateAngle(double resistance, double reactance)
        {
            double resultangle;
            // When both parts are zero there is no direction, so the angle is 0.
            if ((resistance == 0) && (reactance == 0))
            {
                resultangle = 0;
                return resultangle * (180 / Math.PI);
            }
            // When the resistance is tiny next to the reactance, the ratio is treated as zero and
            // the angle is set to 90 directly rather than dividing by a near-zero resistance. For
            // example, (0, -2) gives ratio 0 and a base angle of 90, which the sign step below
            // turns into -90.
            if (Math.Abs(resistance) < Math.Abs(reactance))
            {
                if (Math.Abs(resistance / reactance) < Math.Pow(10, -15))
                    resultangle = 90;
                else if (resistance != 0)
                    resultangle = Math.Atan(Math.Abs(reactance) / Math.Abs(resistance)) * (180 / Math.PI);
                else
                    resultangle = 90;
            }
            else
            {
                if (resistance != 0)
                    resultangle = Math.Atan(Math.Abs(reactance) / Math.Abs(resistance)) * (180 / Math.PI);
                else
                    resultangle = 90;
            }
            // The order of the tests matters. Zero resistance with negative reactance is caught by
            // the first test, so (0, -x) ends at -90, while (0, x) becomes 180 - 90 = 90. When
            // both parts are non-negative, the first-quadrant angle is left unchanged.
            if (resistance >= 0 && reactance < 0)
                resultangle = -1 * resultangle;
            else if (resistance <= 0 && reactance >= 0)
                resultangle = 180 - resultangle;
            else if (resistance <= 0 && reactance < 0)
                resultangle = -180 + resultangle;
            return resultangle;
        }
    }
}
