using System;

namespace Obsaro.Util
{
    /// <summary>
    /// A Complex number implementation with helper functions.
    /// </summary>
    public struct Complex
    {
        public double Real;
        public double Imaginary;
        public Complex(double dReal, double dImaginary) { Real = dReal; Imaginary = dImaginary; }
        public static Complex FromPolar(double dR, double dTheta)
        {
            Complex c;
            c.Real = dR * Math.Cos(dTheta);
            c.Imaginary = dR * Math.Sin(dTheta);
            return c;
        }
        public static Complex FromAngle(double dTheta) { return FromPolar(1, dTheta); }
        public static Complex FromPolarRad(double dR, double dTheta) { return FromPolar(dR, dTheta); }
        public static Complex FromPolarDeg(double dR, double dThetaDeg) { return FromPolar(dR, dThetaDeg * Math.PI / 180); }

        /// <summary>
        /// Used by Inverse to avoid a square root: 1/z = conj(z)/|z|^2.
        /// </summary>
        public double MagnitudeSquared { get { return this.Real * this.Real + this.Imaginary * this.Imaginary; } }
        public double Magnitude { get { return Math.Sqrt(this.MagnitudeSquared); } }
        public double Angle { get { return Math.Atan2(this.Imaginary, this.Real); } }
        public double AngleDeg { get { return this.Angle * 180 / Math.PI; } }

        /// <summary>
        /// Rectangular form: dX is the real part, dY the imaginary part.
        /// </summary>
        public struct Cartesian
        {
            public double dX;
            public double dY;
            public Cartesian(double dX, double dY) { this.dX = dX; this.dY = dY; }
        }
        public Cartesian cartesian { get { return new Cartesian(this.Real, this.Imaginary); } }

        public static Complex operator +(Complex a, Complex b) { a.Real += b.Real; a.Imaginary += b.Imaginary; return a; }
        public static Complex operator *(Complex a, double d) { a.Real *= d; a.Imaginary *= d; return a; }
        public static Complex operator *(Complex a, Complex b)
        {
            double ar = a.Real, ai = a.Imaginary, br = b.Real, bi = b.Imaginary;
            a.Real = ar * br - ai * bi;
            a.Imaginary = ar * bi + ai * br;
            return a;
        }
        public Complex Conjugate { get { Complex c = this; c.Imaginary *= -1; return c; } }
        /// <summary>
        /// A zero value gives NaN parts, because 0/0 is NaN.
        /// </summary>
        public Complex Inverse { get { return this.Conjugate / this.MagnitudeSquared; } }

        public static Complex operator -(Complex a, Complex b) { return a + (-b); }
        public static Complex operator /(Complex a, Complex b) { return a * b.Inverse; }
        public static Complex operator /(Complex a, double d) { return a * (1 / d); }
        public static Complex operator *(double d, Complex a) { return a * d; }

        public static Complex operator -(Complex a) { return a * -1; }

        /// <summary>
        /// Zero magnitude gives NaN components.
        /// </summary>
        public Complex Normalized { get { return this / this.Magnitude; } }

        /// <summary>
        /// Polar form helpers.
        /// </summary>
        public struct Polar
        {
            public static class Deg
            {
                /// <summary>
                /// Brings an angle in degrees into (-180, 180], e.g. 270 gives -90 and -180 gives 180.
                /// </summary>
                public static double Normalize(double dAngle)
                {
                    dAngle %= 360;
                    if (dAngle > 180)
                        dAngle -= 360;
                    else if (dAngle <= -180)
                        dAngle += 360;
                    return dAngle;
                }
            }
        }

        public override string ToString()
        {
            // Angle is shown in degrees, from -180 to 180.
            return string.Format("{0} + {1}i, {2} cis {3}", Real, Imaginary, Magnitude, Angle * 180 / Math.PI);
        }
    }
}
