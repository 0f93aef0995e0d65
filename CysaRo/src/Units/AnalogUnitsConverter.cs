/*
 * Supplies unit converters for electrical quantities. Each is a subclass of the generic
 * UnitsConverter keyed by its own display-units enum and reached through a static Instance created
 * once per class. AnalogUnitsConverter fixes precision and number format for voltage, current and
 * power whatever the scale, and PowerUnitsConverter adds a scale factor that depends on the
 * settable NominalPower. Capacitance and resistance derive straight from UnitsConverter with
 * precision 1, and the resistance class adds static reciprocal conversions.
 */
namespace Obsaro.Units {
    using Obsaro.Infrastructure;

    public class AnalogUnitsConverter<T> : UnitsConverter<T> {
        public override int Precision(T eScale) {
            return 3;
        }

        public override string NumberFormat(T eScale) {
            // Shows at least two and at most three decimals, so 1.5 shows as 1.50 and 2.125 as
            // 2.125.
            return "0.00#";
        }
    }

    public class VoltageUnitsConverter : AnalogUnitsConverter<EDisplayUnitsVoltage> {
        private static VoltageUnitsConverter s_oConverter = new VoltageUnitsConverter();
        public static VoltageUnitsConverter Instance {
            get { return s_oConverter; }
        }
    }
    public class CurrentUnitsConverter : AnalogUnitsConverter<EDisplayUnitsCurrent> {
        private static CurrentUnitsConverter s_oConverter = new CurrentUnitsConverter();
        public static CurrentUnitsConverter Instance {
            get { return s_oConverter; }
        }
    }
    public class PowerUnitsConverter : AnalogUnitsConverter<EDisplayUnitsPower> {
        private static PowerUnitsConverter s_oConverter = new PowerUnitsConverter();
        public static PowerUnitsConverter Instance {
            get { return s_oConverter; }
        }
        /// <summary>
        /// Lives on the shared Instance, so setting it changes the PercentNominal factor for every
        /// caller.
        /// </summary>
        public double NominalPower { get; set; }

        public override double UnitsFactor(EDisplayUnitsPower eScale) {
            switch (eScale) {
                case EDisplayUnitsPower.PercentNominal:
                    // With NominalPower 500 the factor is 5.0; left at its default of 0, the
                    // factor is 0.
                    return (NominalPower / 100.0);
            }

            return 1.0;
        }
    }

    public class CapacitanceUnitsConverter : UnitsConverter<EDisplayUnitsCapacitance> {
        private static CapacitanceUnitsConverter s_oConverter = new CapacitanceUnitsConverter();
        public static CapacitanceUnitsConverter Instance {
            get { return s_oConverter; }
        }

        public override int Precision(EDisplayUnitsCapacitance eScale) {
            return 1;
        }
    }

    public class ResistanceUnitsConverter : UnitsConverter<EDisplayUnitsResistance> {
        private static ResistanceUnitsConverter s_oConverter = new ResistanceUnitsConverter();
        public static ResistanceUnitsConverter Instance {
            get { return s_oConverter; }
        }

        public override int Precision(EDisplayUnitsResistance eScale) {
            return 1;
        }

        public static double MhosToMicroOhms(double dMhos) {
            // Zero and the double.MinValue marker both return double.MinValue instead of dividing;
            // 0.5 mhos gives 2,000,000 micro-ohms, and MicroOhmsToMhos uses the same reciprocal
            // formula.
            if (dMhos != 0 && dMhos != double.MinValue) {
                return 1000000.0 / dMhos;
            }
            else {
                return double.MinValue;
            }
        }

        public static double MicroOhmsToMhos(double dMicroOhms) {
            if (dMicroOhms != 0 && dMicroOhms != double.MinValue) {
                return 1000000.0 / dMicroOhms;
            }
            else {
                return double.MinValue;
            }
        }
    }
}
