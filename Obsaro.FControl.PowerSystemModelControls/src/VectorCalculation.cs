using System;
using Obsaro.FControl.PowerSystemModelControls;

namespace Obsaro.FControl.PowerSystemModelControls {
    /// <summary>
    /// Static-only helper for Vector values. Each Vector holds either a real/imaginary pair or a
    /// magnitude/angle pair in the same two fields, and each method returns the same form it is
    /// given.
    /// </summary>
    public sealed class VectorCalculation {
        #region constants
        /// <summary>
        /// In degrees. NormalizeAngle returns 0 for any angle whose size is below this value.
        /// </summary>
        private const double ANGLE_THRESHOLD = .0001;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="VectorCalculation"/> class. Private. Static class.
        /// </summary>
        private VectorCalculation() { }

        private static Vector ToRectangular(Vector v) {
            double rad = v._imagOrAngle * Math.PI / 180;
            return new Vector() { _realOrMag = v._realOrMag * Math.Cos(rad), _imagOrAngle = v._realOrMag * Math.Sin(rad) };
        }

        private static Vector ToPolar(Vector v) {
            return new Vector() { _realOrMag = Math.Sqrt(v._realOrMag * v._realOrMag + v._imagOrAngle * v._imagOrAngle), _imagOrAngle = Math.Atan2(v._imagOrAngle, v._realOrMag) * 180 / Math.PI };
        }
        #endregion

        #region public static methods
        #region Add
        /// <summary>
        /// Adds the specified v1.
        /// </summary>
        /// <param name="v1">The v1.</param>
        /// <param name="v2">The v2.</param>
        /// <returns></returns>
        public static Vector Add(Vector v1, Vector v2) {
            // Adds field by field. The result only means a phasor sum when both inputs hold
            // real/imaginary parts.
            return new Vector() { _realOrMag = v1._realOrMag + v2._realOrMag, _imagOrAngle = v1._imagOrAngle + v2._imagOrAngle };
        }

        /// <summary>
        /// Adds the specified v1.
        /// </summary>
        /// <param name="v1">The v1.</param>
        /// <param name="v2">The v2.</param>
        /// <param name="isPolar">if set to <c>true</c> [is polar].</param>
        /// <returns></returns>
        public static Vector Add(Vector v1, Vector v2, bool isPolar) {
            // Without the flag this gives the same result as the two-argument overload; polar
            // inputs are summed through their real/imaginary parts.
            if (isPolar) {
                return ToPolar(Add(ToRectangular(v1), ToRectangular(v2)));
            }
            return new Vector() { _realOrMag = v1._realOrMag + v2._realOrMag, _imagOrAngle = v1._imagOrAngle + v2._imagOrAngle };
        }

        /// <summary>
        /// Adds the specified v1.
        /// </summary>
        /// <param name="v1">The v1.</param>
        /// <param name="v2">The v2.</param>
        /// <param name="v3">The v3.</param>
        /// <returns></returns>
        public static Vector Add(Vector v1, Vector v2, Vector v3) {
            return new Vector() { _realOrMag = v1._realOrMag + v2._realOrMag + v3._realOrMag, _imagOrAngle = v1._imagOrAngle + v2._imagOrAngle + v3._imagOrAngle };
        }

        /// <summary>
        /// Adds the specified v1.
        /// </summary>
        /// <param name="v1">The v1.</param>
        /// <param name="v2">The v2.</param>
        /// <param name="v3">The v3.</param>
        /// <param name="isPolar">if set to <c>true</c> [is polar].</param>
        /// <returns></returns>
        public static Vector Add(Vector v1, Vector v2, Vector v3, bool isPolar) {
            if (isPolar) {
                return ToPolar(Add(ToRectangular(v1), ToRectangular(v2), ToRectangular(v3)));
            }
            return new Vector() { _realOrMag = v1._realOrMag + v2._realOrMag + v3._realOrMag, _imagOrAngle = v1._imagOrAngle + v2._imagOrAngle + v3._imagOrAngle };
        }
        #endregion

        #region Substract
        /// <summary>
        /// Substracts the specified v1.
        /// </summary>
        /// <param name="v1">The v1.</param>
        /// <param name="v2">The v2.</param>
        /// <returns></returns>
        public static Vector Substract(Vector v1, Vector v2) {
            return new Vector() { _realOrMag = v1._realOrMag - v2._realOrMag, _imagOrAngle = v1._imagOrAngle - v2._imagOrAngle };
        }

        /// <summary>
        /// Substracts the specified v1.
        /// </summary>
        /// <param name="v1">The v1.</param>
        /// <param name="v2">The v2.</param>
        /// <param name="isPolar">if set to <c>true</c> [is polar].</param>
        /// <returns></returns>
        public static Vector Substract(Vector v1, Vector v2, bool isPolar) {
            if (isPolar) {
                return ToPolar(Substract(ToRectangular(v1), ToRectangular(v2)));
            }
            return new Vector() { _realOrMag = v1._realOrMag - v2._realOrMag, _imagOrAngle = v1._imagOrAngle - v2._imagOrAngle };
        }
        #endregion

        #region Multiply
        /// <summary>
        /// Multiplies the specified v1.
        /// </summary>
        /// <param name="v1">The v1.</param>
        /// <param name="v2">The v2.</param>
        /// <returns></returns>
        public static Vector Multiply(Vector v1, Vector v2) {
            // Polar product: magnitudes multiply and angles add, so 2∠30 × 3∠45 = 6∠75. The angle
            // is not brought back into range.
            return new Vector() { _realOrMag = v1._realOrMag * v2._realOrMag, _imagOrAngle = v1._imagOrAngle + v2._imagOrAngle };
        }

        /// <summary>
        /// Multiplies the specified v1.
        /// </summary>
        /// <param name="v1">The v1.</param>
        /// <param name="v2">The v2.</param>
        /// <param name="isPolar">if set to <c>true</c> [is polar].</param>
        /// <returns></returns>
        public static Vector Multiply(Vector v1, Vector v2, bool isPolar) {
            // With the flag set this gives the same result as the two-argument overload; otherwise
            // the real/imaginary product is formed.
            if (!isPolar) {
                return new Vector() { _realOrMag = v1._realOrMag * v2._realOrMag - v1._imagOrAngle * v2._imagOrAngle, _imagOrAngle = v1._realOrMag * v2._imagOrAngle + v1._imagOrAngle * v2._realOrMag };
            }
            return new Vector() { _realOrMag = v1._realOrMag * v2._realOrMag, _imagOrAngle = v1._imagOrAngle + v2._imagOrAngle };

        }

        /// <summary>
        /// Multiplies the specified number.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <param name="v">The v.</param>
        /// <returns></returns>
        public static Vector Multiply(double number, Vector v) {
            Vector v2 = new Vector();
            double i = 0;
            // A negative factor is applied as a half turn, so the magnitude stays non-negative.
            // For example, -2 × 5∠30 gives 10∠210.
            if (number < 0) {
                i = 180;
            }

            v2._realOrMag = Math.Abs(number) * v._realOrMag;
            // The angle can pass 360 here. Callers needing a bounded angle should pass it to
            // NormalizeAngle.
            v2._imagOrAngle = i + v._imagOrAngle;
            return v2;
        }

        /// <summary>
        /// Multiplies the specified number.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <param name="v">The v.</param>
        /// <param name="isPloar">if set to <c>true</c> [is ploar].</param>
        /// <returns></returns>
        public static Vector Multiply(double number, Vector v, bool isPloar) {
            Vector v2 = new Vector();
            // For polar input, unlike the overload without the flag, a negative factor stays in the
            // magnitude and the angle is unchanged. For example, -2 × 5∠30 gives -10∠30.
            v2._realOrMag = number * v._realOrMag;
            v2._imagOrAngle = isPloar ? v._imagOrAngle : number * v._imagOrAngle;
            return v2;
        }
        #endregion

        #region Divide
        /// <summary>
        /// Divides the specified v1.
        /// </summary>
        /// <param name="v1">The v1.</param>
        /// <param name="v2">The v2.</param>
        /// <returns></returns>
        public static Vector Divide(Vector v1, Vector v2) {
            // Polar quotient: magnitudes divide and angles subtract, so 6∠75 / 3∠45 = 2∠30. A zero
            // divisor magnitude gives Infinity or NaN instead of throwing.
            return new Vector() { _realOrMag = v1._realOrMag / v2._realOrMag, _imagOrAngle = v1._imagOrAngle - v2._imagOrAngle };
        }

        /// <summary>
        /// Divides the specified v1.
        /// </summary>
        /// <param name="v1">The v1.</param>
        /// <param name="v2">The v2.</param>
        /// <param name="isPolar">if set to <c>true</c> [is polar].</param>
        /// <returns></returns>
        public static Vector Divide(Vector v1, Vector v2, bool isPolar) {
            if (!isPolar) {
                double d = v2._realOrMag * v2._realOrMag + v2._imagOrAngle * v2._imagOrAngle;
                return new Vector() { _realOrMag = (v1._realOrMag * v2._realOrMag + v1._imagOrAngle * v2._imagOrAngle) / d, _imagOrAngle = (v1._imagOrAngle * v2._realOrMag - v1._realOrMag * v2._imagOrAngle) / d };
            }
            return new Vector() { _realOrMag = v1._realOrMag / v2._realOrMag, _imagOrAngle = v1._imagOrAngle - v2._imagOrAngle };
        }

        /// <summary>
        /// Divides the specified v.
        /// </summary>
        /// <param name="v">The v.</param>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public static Vector Divide(Vector v, double number) {
            // Only the magnitude is scaled. Dividing by zero gives Infinity or NaN instead of
            // throwing.
            return new Vector() { _realOrMag = v._realOrMag / number, _imagOrAngle = v._imagOrAngle };
        }

        /// <summary>
        /// Divides the specified v.
        /// </summary>
        /// <param name="v">The v.</param>
        /// <param name="number">The number.</param>
        /// <param name="isPolar">if set to <c>true</c> [is polar].</param>
        /// <returns></returns>
        public static Vector Divide(Vector v, double number, bool isPolar) {
            return new Vector() { _realOrMag = v._realOrMag / number, _imagOrAngle = isPolar ? v._imagOrAngle : v._imagOrAngle / number };

        }
        #endregion

        /// <summary>
        /// Normalizes the angle.
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <returns></returns>
        public static double NormalizeAngle(double angle) {
            // The cast applies before the division, so the fraction is dropped first. For example,
            // 725.5 gives count 2 and then remainder 5.5. For negative input, count is zero or
            // negative.
            int count = (int)angle / 360;
            // The C# remainder keeps the sign of the input, so -400 becomes -40.
            angle %= 360;
            // Input inside (-360, 360) only has values near 0, on either side, reduced to 0; for
            // example -30 returns -30.
            if (count == 0) {
                if (Math.Abs(angle) < ANGLE_THRESHOLD) {
                    return 0;
                } else {
                    return angle;
                }
            }
            // The loop runs count - 1 times, so inputs below 720 skip it. When count is negative,
            // as for -400, the remainder is returned unchanged.
            for (int i = 1; i < count; i++) {
                if (angle < ANGLE_THRESHOLD) {
                    return 0;
                }
                // Each pass rounds to two decimals. For example, 725.5 runs
                // once and returns 5.5.
                angle = Math.Round(angle, 2);
            }
            return angle;
        }
        #endregion
    }
}
