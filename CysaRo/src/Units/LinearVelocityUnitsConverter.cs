/*
 * Converts linear velocity for display through the shared Instance, with a factor for each listed
 * scale and 1.0 for meters per second or any scale not listed.
 */
namespace Obsaro.Units {
    using Obsaro.Infrastructure;

    public class LinearVelocityUnitsConverter : UnitsConverter<EDisplayUnitsLinearVelocity> {
        private static LinearVelocityUnitsConverter s_oConverter = new LinearVelocityUnitsConverter();
        public static LinearVelocityUnitsConverter Instance {
            get { return s_oConverter; }
        }
        public override double UnitsFactor(EDisplayUnitsLinearVelocity eScale) {
            switch (eScale) {
                case EDisplayUnitsLinearVelocity.InchesPerSecond:
                    // This is 1/0.0254, the inches in a meter; the feet factor below is 1/0.3048.
                    return 39.37007874015748;
                case EDisplayUnitsLinearVelocity.FeetPerSecond:
                    return 3.280839895013124;
                case EDisplayUnitsLinearVelocity.MillimetersPerSecond:
                    return 1000.0;
            }

            return 1.0;
        }
        /// <summary>
        /// Meters per second get three decimals, feet per second two, and every other scale one.
        /// </summary>
        public override int Precision(EDisplayUnitsLinearVelocity eScale) {
            switch (eScale) {
                case EDisplayUnitsLinearVelocity.MetersPerSecond:
                    return 3;
                case EDisplayUnitsLinearVelocity.FeetPerSecond:
                    return 2;
            }

            return 1;
        }
    }
}
