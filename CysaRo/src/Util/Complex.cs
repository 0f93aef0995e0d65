/*
 * A complex-number value type stored as real and imaginary doubles, with polar constructors,
 * arithmetic operators, elementary functions, and text parsing and formatting. Most operators are
 * built on a few base ones: subtraction adds the negation, negation multiplies by -1, and division
 * multiplies by Inverse, which divides the conjugate by MagnitudeSquared. The string constructor
 * relies on TryParse and marks failure with NaN parts. IsValid detects these, so polar and
 * cartesian return null for them. The nested Polar and Cartesian classes are read-only snapshots
 * used for display, and Polar.Deg normalizes its degree input before storing radians.
 */
using System;

namespace Obsaro.Util
{
    /// <summary>
    /// A Complex number implementation with helper functions.
    /// </summary>
    public struct Complex
    {
        /// <summary>
        /// These are public, mutable fields. Because Complex is a struct, each operator changes its
        /// own by-value copies of a and b and returns them, so the caller's values stay unchanged.
        /// </summary>
        public double Real;
        public double Imaginary;
        public Complex(double dReal, double dImaginary) { Real = dReal; Imaginary = dImaginary; }
        public static Complex FromPolar(double dR, double dTheta)
        {
            // Both fields are assigned before the return, which C# definite assignment requires
            // for a struct local declared without new.
            Complex c;
            c.Real = dR * Math.Cos(dTheta);
            c.Imaginary = dR * Math.Sin(dTheta);
            return c;
        }
        public static Complex FromAngle(double dTheta) { return FromPolar(1, dTheta); }

        /// <summary>
        /// Used by Inverse to avoid a square root: 1/z = conj(z)/|z|^2.
        /// </summary>
        public double MagnitudeSquared { get { return this.Real * this.Real + this.Imaginary * this.Imaginary; } }
        public double Magnitude { get { return Math.Sqrt(this.MagnitudeSquared); } }
        /// <summary>
        /// Atan2 gives the angle in (-π, π]. For example, (-1, 0) gives π and (0, -1) gives -π/2.
        /// </summary>
        public double Angle { get { return Math.Atan2(this.Imaginary, this.Real); } }
        public double AngleRad { get { return Angle; } }
        public double AngleDeg { get { return Angle * 180 / Math.PI; } }

        public static Complex operator +(Complex a, Complex b) { a.Real += b.Real; a.Imaginary += b.Imaginary; return a; }
        public static Complex operator *(Complex a, double d) { a.Real *= d; a.Imaginary *= d; return a; }
        /// <summary>
        /// The operands are copied to locals first because a.Real is overwritten before a.Imaginary
        /// is computed. For example, (1+2i)(3+4i) gives (3-8) + (4+6)i = -5+10i.
        /// </summary>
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
        /// <summary>
        /// For example, (1+i)/(1-i): the inverse of 1-i is 0.5+0.5i, and (1+i)(0.5+0.5i) = 0+1i.
        /// </summary>
        public static Complex operator /(Complex a, Complex b) { return a * b.Inverse; }
        /// <summary>
        /// A zero d makes the factor 1/0 infinite. A nonzero part then becomes ±Infinity, and a
        /// zero part becomes NaN.
        /// </summary>
        public static Complex operator /(Complex a, double d) { return a * (1 / d); }
        public static Complex operator *(double d, Complex a) { return a * d; }

        public static Complex operator -(Complex a) { return a * -1; }

        /// <summary>
        /// Zero magnitude gives NaN components.
        /// </summary>
        public Complex Normalized { get { return this / this.Magnitude; } }

        /// <summary>
        /// The polar form, null when the number is not valid (an unparsable text).
        /// </summary>
        public Polar polar
        {
            get { return IsValid ? new Polar(Magnitude, Angle) : null; }
        }

        /// <summary>
        /// The cartesian form, null when the number is not valid (an unparsable text).
        /// </summary>
        public Cartesian cartesian
        {
            get { return IsValid ? new Cartesian(Real, Imaginary) : null; }
        }

        /// <summary>
        /// Only NaN is checked, so a number with infinite parts still counts as valid and gets a
        /// Polar or Cartesian form.
        /// </summary>
        private bool IsValid
        {
            get { return !double.IsNaN(Real) && !double.IsNaN(Imaginary); }
        }

        /// <summary>
        /// Polar form: magnitude and angle (radians, and degrees in -180..180).
        /// </summary>
        public class Polar
        {
            public readonly double dMag;
            public readonly double dRad;

            public Polar(double dMagnitude, double dRadians)
            {
                dMag = dMagnitude;
                dRad = dRadians;
            }

            public double dDeg
            {
                get { return dRad * 180 / Math.PI; }
            }

            public Deg deg
            {
                get { return new Deg(dMag, dDeg); }
            }

            /// <summary>
            /// "magnitude@angle" with the angle in degrees from 0 up to 360.
            /// </summary>
            public string ToPositive(string sFormat)
            {
                // C# % keeps the sign of the dividend, so -90 % 360 is -90. Adding 360 gives 270.
                double dAngle = dDeg % 360;
                if (dAngle < 0)
                    dAngle += 360;
                return dMag.ToString(sFormat) + "@" + dAngle.ToString(sFormat);
            }

            /// <summary>
            /// The polar form in degrees, written "magnitude@angle".
            /// </summary>
            public class Deg : Polar
            {
                /// <summary>
                /// The degrees are normalized and then converted before they are stored. For
                /// example, Deg(1, 270) stores dRad = -π/2, so dDeg reads back about -90.
                /// </summary>
                public Deg(double dMagnitude, double dDegrees)
                    : base(dMagnitude, Normalize(dDegrees) * Math.PI / 180)
                {
                }

                /// <summary>
                /// Brings an angle in degrees into (-180, 180], e.g. 270 gives -90 and -180 gives 180.
                /// </summary>
                public static double Normalize(double dAngle)
                {
                    // After %, the angle lies in (-360, 360), so one adjustment of 360 is enough.
                    // For example, -540 becomes -180 and then 180.
                    dAngle %= 360;
                    if (dAngle > 180)
                        dAngle -= 360;
                    else if (dAngle <= -180)
                        dAngle += 360;
                    return dAngle;
                }

                public override string ToString()
                {
                    return dMag + "@" + dDeg;
                }
            }
        }

        /// <summary>
        /// Cartesian form, written "x+jy".
        /// </summary>
        public class Cartesian
        {
            public readonly double dX;
            public readonly double dY;

            public Cartesian(double dReal, double dImaginary)
            {
                dX = dReal;
                dY = dImaginary;
            }

            public override string ToString()
            {
                return ToString(null);
            }

            public string ToString(string sFormat)
            {
                // The sign comes from dY, and Math.Abs keeps a doubled sign out of the text. For
                // example, (3, -2) gives "3-j2".
                return dX.ToString(sFormat) + (dY < 0 ? "-j" : "+j") + Math.Abs(dY).ToString(sFormat);
            }
        }

        public Complex(Cartesian oCartesian) : this(oCartesian.dX, oCartesian.dY) { }

        /// <summary>
        /// Parses the text (see TryParse); an unparsable text gives a number whose parts are NaN.
        /// </summary>
        public Complex(string s)
        {
            // A struct constructor must assign every field, so TryParse fills a temporary, and its
            // parts are copied across afterwards.
            Complex c;
            if (!TryParse(s, out c))
                c = new Complex(double.NaN, double.NaN);
            Real = c.Real;
            Imaginary = c.Imaginary;
        }

        public static Complex FromCartesian(double dReal, double dImaginary) { return new Complex(dReal, dImaginary); }
        public static Complex FromPolarRad(double dMagnitude, double dRadians) { return FromPolar(dMagnitude, dRadians); }
        public static Complex FromPolarDeg(double dMagnitude, double dDegrees) { return FromPolar(dMagnitude, dDegrees * Math.PI / 180); }

        /// <summary>
        /// Reads "magnitude@degrees", "x+jy" (also "x-jy", "x+yj", "x+iy", "jy") or a plain number.
        /// </summary>
        public static bool TryParse(string s, out Complex c)
        {
            // c is set to zero before any return so the out parameter is always assigned. The
            // string constructor then replaces a failed result with NaN parts.
            c = new Complex();
            if (string.IsNullOrWhiteSpace(s))
                return false;
            string sText = s.Replace(" ", string.Empty);
            double dA, dB;

            // The polar form is tried first. For example, "2@90" gives FromPolarDeg(2, 90), which
            // is about 0+2i.
            int ixAt = sText.IndexOf('@');
            if (ixAt >= 0)
            {
                if (!double.TryParse(sText.Substring(0, ixAt), out dA) || !double.TryParse(sText.Substring(ixAt + 1), out dB))
                    return false;
                c = FromPolarDeg(dA, dB);
                return true;
            }

            // Plain numbers, including exponent forms such as "1e-3", are handled here before the
            // search for a sign.
            if (double.TryParse(sText, out dA))
            {
                c = new Complex(dA, 0);
                return true;
            }

            // The imaginary part starts at the last sign that is not part of an exponent.
            int ixSplit = 0;
            // The loop stops before index 0, so a leading sign is never a split point. With no
            // inner sign, ixSplit stays 0 and the whole text is treated as imaginary. For example,
            // "3-j2" splits at index 2, giving the real text "3" and the imaginary text "-j2".
            for (int ix = sText.Length - 1; ix > 0; ix--)
            {
                if ((sText[ix] == '+' || sText[ix] == '-') && char.ToLower(sText[ix - 1]) != 'e')
                {
                    ixSplit = ix;
                    break;
                }
            }
            string sReal = sText.Substring(0, ixSplit);
            string sImag = sText.Substring(ixSplit);
            string sSign = (sImag.StartsWith("-") ? "-" : string.Empty);
            sImag = sImag.TrimStart('+', '-');
            // && binds tighter than ||, so the text fails when it is empty or has no j or i at
            // either end. For example, "3+4" fails here.
            if (sImag.Length == 0 || "jiJI".IndexOf(sImag[0]) < 0 && "jiJI".IndexOf(sImag[sImag.Length - 1]) < 0)
                return false;
            sImag = "jiJI".IndexOf(sImag[0]) >= 0 ? sImag.Substring(1) : sImag.Substring(0, sImag.Length - 1);
            // A bare j stands for 1, so "3+j" gives 3+1i and "-j" gives 0-1i.
            if (sImag.Length == 0)
                sImag = "1";
            dA = 0;
            // An empty real text means a pure imaginary number, and dA stays 0.
            if (sReal.Length > 0 && !double.TryParse(sReal, out dA))
                return false;
            if (!double.TryParse(sSign + sImag, out dB))
                return false;
            c = new Complex(dA, dB);
            return true;
        }

        #region Functions

        /// <summary>
        /// This uses e^(x+iy) = e^x (cos y + i sin y).
        /// </summary>
        public Complex Exp { get { return FromPolar(Math.Exp(Real), Imaginary); } }
        /// <summary>
        /// This is the principal logarithm, using Angle in (-π, π]. A zero value gives a real part
        /// of -Infinity.
        /// </summary>
        public Complex Ln { get { return new Complex(Math.Log(Magnitude), Angle); } }
        public Complex Log10 { get { return Ln / Math.Log(10); } }
        public Complex Log2 { get { return Ln / Math.Log(2); } }
        /// <summary>
        /// Halving the angle gives the principal root. For example, -4 has magnitude 4 and angle π,
        /// so the result has magnitude 2 and angle π/2, which is about 2i.
        /// </summary>
        public Complex Sqrt { get { return FromPolar(Math.Sqrt(Magnitude), Angle / 2); } }
        /// <summary>
        /// The power is taken in polar form on the principal branch. For example, i with exponent 2
        /// has magnitude 1 and angle π, which is about -1.
        /// </summary>
        public Complex Power(double dExponent) { return FromPolar(Math.Pow(Magnitude, dExponent), Angle * dExponent); }

        /// <summary>
        /// This uses sin(x+iy) = sin x cosh y + i cos x sinh y. Cos below flips the sign of the
        /// imaginary term.
        /// </summary>
        public Complex Sin { get { return new Complex(Math.Sin(Real) * Math.Cosh(Imaginary), Math.Cos(Real) * Math.Sinh(Imaginary)); } }
        public Complex Cos { get { return new Complex(Math.Cos(Real) * Math.Cosh(Imaginary), -Math.Sin(Real) * Math.Sinh(Imaginary)); } }
        public Complex Tan { get { return Sin / Cos; } }
        public Complex Sec { get { return Cos.Inverse; } }
        public Complex Csc { get { return Sin.Inverse; } }
        public Complex Cot { get { return Cos / Sin; } }

        public Complex Sinh { get { return new Complex(Math.Sinh(Real) * Math.Cos(Imaginary), Math.Cosh(Real) * Math.Sin(Imaginary)); } }
        /// <summary>
        /// This uses cosh(x+iy) = cosh x cos y + i sinh x sin y.
        /// </summary>
        public Complex Cosh { get { return new Complex(Math.Cosh(Real) * Math.Cos(Imaginary), Math.Sinh(Real) * Math.Sin(Imaginary)); } }
        public Complex Tanh { get { return Sinh / Cosh; } }
        public Complex Sech { get { return Cosh.Inverse; } }
        public Complex Csch { get { return Sinh.Inverse; } }
        public Complex Coth { get { return Cosh / Sinh; } }

        #endregion

        /// <summary>
        /// This prints both forms. For example, (0, 1) gives "0 + 1i, 1 cis 90". TryParse cannot
        /// read this combined text back, so text that must be parsed again should come from Polar
        /// or Cartesian.
        /// </summary>
        public override string ToString()
        {
            // Angle is shown in degrees, from -180 to 180.
            return string.Format("{0} + {1}i, {2} cis {3}", Real, Imaginary, Magnitude, Angle * 180 / Math.PI);
        }
    }
}
