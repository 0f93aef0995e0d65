/*
 * Converts angular velocity for display through the shared Instance. RadiansPerSecond uses a
 * factor of π/180, and every other scale uses 1.0. Degrees per second show no decimals and other
 * scales show two, and only degrees per second builds its grid format from the number format plus
 * the escaped unit symbol.
 */
namespace Obsaro.Units {
    using Obsaro.Infrastructure;

    public class AngularVelocityUnitsConverter : UnitsConverter<EDisplayUnitsAngularVelocity> {
        private static AngularVelocityUnitsConverter s_oConverter = new AngularVelocityUnitsConverter();
        public static AngularVelocityUnitsConverter Instance {
            get { return s_oConverter; }
        }
        public override double UnitsFactor(EDisplayUnitsAngularVelocity eScale) {
            switch (eScale) {
                case EDisplayUnitsAngularVelocity.RadiansPerSecond:
                    // 0.017453292519943295 is π/180, the radians in one degree.
                    return 0.017453292519943295;
            }

            return 1.0;
        }
        public override int Precision(EDisplayUnitsAngularVelocity eScale) {
            switch (eScale) {
                case EDisplayUnitsAngularVelocity.DegreesPerSecond:
                    return 0;
            }

            return 2;

        }

        public override string GridFormatString(EDisplayUnitsAngularVelocity eScale) {
            if (eScale == EDisplayUnitsAngularVelocity.DegreesPerSecond) {
                return NumberFormat(eScale) + UnitsConverterBase.EscapedFormatString(UnitSymbol(eScale));
            }
            else {
                return base.GridFormatString(eScale);
            }
        }
    }
}
