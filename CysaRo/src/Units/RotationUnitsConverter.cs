/*
 * Converts rotation angles for display through the shared Instance, in the same pattern as angular
 * velocity: a factor of π/180 for radians and 1.0 otherwise.
 */
namespace Obsaro.Units {
    using Obsaro.Infrastructure;

    public class RotationUnitsConverter : UnitsConverter<EDisplayUnitsRotation> {
        private static RotationUnitsConverter s_oConverter = new RotationUnitsConverter();
        public static RotationUnitsConverter Instance {
            get { return s_oConverter; }
        }
        public override double UnitsFactor(EDisplayUnitsRotation eScale) {
            switch (eScale) {
                case EDisplayUnitsRotation.Radians:
                    return 0.017453292519943295;
            }

            return 1.0;
        }

        /// <summary>
        /// Degrees get one decimal, and every other scale gets two.
        /// </summary>
        public override int Precision(EDisplayUnitsRotation eScale) {
            switch (eScale) {
                case EDisplayUnitsRotation.Degrees:
                    return 1;
            }

            return 2;
        }

        public override string GridFormatString(EDisplayUnitsRotation eScale) {
            // Only degrees builds the grid format here, from NumberFormat followed by the unit
            // symbol passed through EscapedFormatString; other scales use the base result.
            if (eScale == EDisplayUnitsRotation.Degrees) {
                return NumberFormat(eScale) + UnitsConverterBase.EscapedFormatString(UnitSymbol(eScale));
            }
            else {
                return base.GridFormatString(eScale);
            }
        }
    }
}
