/*
 * Holds number-formatting constants, cached BigDecimal values and a counter that raises the
 * working precision. GetPrecision(true) raises the counter and GetPrecision(false) lowers it.
 * While the counter is above zero the reported precision is 100 digits instead of 75.
 */
using System;

namespace BigNumerics {
    /// <summary>
    /// Internal settings and constants for numbers
    /// </summary>
    public struct Config {

        /// <summary>
        /// Count of open requests for extra precision. GetPrecision never lowers it below zero, but
        /// the field is public and can also be set directly.
        /// </summary>
        public static int counter = 0;

        /// <summary>
        /// DecimalSeparator
        /// </summary>
        public const char DecimalSeparator = ',';


        public const char ThousandSeparator = '.';

        /// <summary>
        /// Precision of number
        /// </summary>
        public const Int32 Precision = 50;

        public const Int32 ExtraPrecision = 25;

        /// <summary>
        /// Radix
        /// </summary>
        public const Int32 Radix = 10;

        public const char NegativeSignal = '-';


        /// <summary>
        /// Static slots shared at library level; nothing in this struct assigns them.
        /// </summary>
        internal static CognitioConsulting.Numerics.BigDecimal numberE;

        internal static CognitioConsulting.Numerics.BigDecimal numberPI;

        internal static CognitioConsulting.Numerics.BigDecimal quarterPI;

        internal static CognitioConsulting.Numerics.BigDecimal halfPI;

        internal static CognitioConsulting.Numerics.BigDecimal oneAndHalfPI;

        internal static CognitioConsulting.Numerics.BigDecimal doublePI;

        internal static System.Collections.Generic.List<CognitioConsulting.Numerics.BigDecimal> gammaCoefficients;

        public static readonly CognitioConsulting.Numerics.BigDecimal MINUSONE = new CognitioConsulting.Numerics.BigDecimal(-1L);

        public static readonly CognitioConsulting.Numerics.BigDecimal ZERO = new CognitioConsulting.Numerics.BigDecimal(0L);

        public static readonly CognitioConsulting.Numerics.BigDecimal ONE = new CognitioConsulting.Numerics.BigDecimal(1L);

        public static readonly CognitioConsulting.Numerics.BigDecimal TWO = new CognitioConsulting.Numerics.BigDecimal(2L);

        public static readonly CognitioConsulting.Numerics.BigDecimal FOUR = new CognitioConsulting.Numerics.BigDecimal(4L);

        public static readonly CognitioConsulting.Numerics.BigDecimal TEN = new CognitioConsulting.Numerics.BigDecimal(10L);

        /// <summary>
        /// Optionally adjusts the counter, then returns the digit count: true increments, false
        /// decrements only while positive, and null only reads. Example: with counter 0,
        /// GetPrecision(true) sets it to 1 and returns 50 + 25*2 = 100; a later GetPrecision(false)
        /// returns 75.
        /// </summary>
        internal static int GetPrecision(bool? toggle = null) {
            if (toggle.HasValue) {
                if (toggle.Value) {
                    counter++;
                } else {
                    if(counter > 0) {
                        counter--;
                    }
                }
            }
            // Any positive counter only doubles the extra part, so nested requests never raise the
            // result above 100.
            return Precision + ExtraPrecision * (counter > 0 ? 2 : 1);
        }

    }
}
