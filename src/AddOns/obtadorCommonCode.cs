/*
 * Holds small shared helper types. Averages nests three averaging classes, each publishing its
 * results through a readonly double array named Value. The tradestats class is a field bag of
 * running trade counters, prices and an optional time window, with every field given a starting
 * value.
 */
namespace NinjaTrader.NinjaScript.AddOns
{
    using System;
    using System.Xml.Serialization;

    using NinjaTrader.Cbi;
    using NinjaTrader.Data;
    using NinjaTrader.Gui;
    using NinjaTrader.Gui.Chart;
    using NinjaTrader.NinjaScript;
    using NinjaTrader.Gui.NinjaScript;

    public class obtadorCommonCode
    {
        public class Averages
        {
            /// <summary>
            /// readonly fixes only which array Value refers to once it is set; its elements can
            /// still be overwritten.
            /// </summary>
            public class Ema
            {
                double _value = 0;
                double _factor = 0;
                public readonly double[] Value;

                /// <summary>
                /// Factor 2 / (period + 1); Value[0] is the latest average and Value[1] the one before.
                /// </summary>
                public Ema(int period)
                {
                    _factor = 2.0 / (period + 1);
                    _value = double.NaN;
                    Value = new double[2];
                }

                /// <summary>
                /// The first input seeds the average; each later one moves it by factor × the gap.
                /// E.g. period 2 (factor 2/3): 0 then 3 gives 2.
                /// </summary>
                public double Update(double input)
                {
                    _value = double.IsNaN(_value) ? input : _value + _factor * (input - _value);
                    Value[1] = Value[0];
                    Value[0] = _value;
                    return _value;
                }
            }

            public class KalmanFilter
            {
                private readonly double[] Kalman;
                public readonly double[] Value;

                /// <summary>
                /// A one-dimensional filter: Kalman holds the estimate, its error variance and the
                /// process and measurement noise. Value[0] is the latest estimate, Value[1] the one before.
                /// </summary>
                public KalmanFilter(double processNoise, double measurementNoise)
                {
                    Kalman = new[] { double.NaN, 1.0, processNoise, measurementNoise };
                    Value = new double[2];
                }

                /// <summary>
                /// The first input seeds the estimate; then the variance grows by the process noise,
                /// gain = variance / (variance + measurement noise), the estimate moves by gain × the
                /// gap and the variance shrinks by (1 − gain). E.g. noises 1 and 1: 0 then 4 gives
                /// gain 2/3 and 8/3.
                /// </summary>
                public double Update(double input)
                {
                    if (double.IsNaN(Kalman[0]))
                        Kalman[0] = input;
                    else
                    {
                        Kalman[1] += Kalman[2];
                        double gain = Kalman[1] / (Kalman[1] + Kalman[3]);
                        Kalman[0] += gain * (input - Kalman[0]);
                        Kalman[1] *= 1 - gain;
                    }
                    Value[1] = Value[0];
                    Value[0] = Kalman[0];
                    return Kalman[0];
                }
            }

            public class Sma
            {
                double _value = 0;
                double _weight = 0;
                public readonly double[] Value;

                /// <summary>
                /// Running (smoothed) average over period; Value[0] is the latest and Value[1] the one before.
                /// </summary>
                public Sma(int period)
                {
                    _weight = period;
                    _value = double.NaN;
                    Value = new double[2];
                }

                /// <summary>
                /// The first input seeds the average; each later one replaces 1/period of it:
                /// (average × (period − 1) + input) / period. E.g. period 3: 3 then 6 gives 4.
                /// </summary>
                public double Update(double input)
                {
                    _value = double.IsNaN(_value) ? input : (_value * (_weight - 1) + input) / _weight;
                    Value[1] = Value[0];
                    Value[0] = _value;
                    return _value;
                }
            }
        }

        /// <summary>
        /// Bar fields start at -1, below any valid bar index, so a check for -1 tells that no trade
        /// or bar has been recorded yet.
        /// </summary>
        public class tradestats
        {
            public double tradestat_position = 0; // size of trade, long or short
            public double tradestat_entry = 0;
            public double tradestat_lastPrice = 0;
            public DateTime tradestat_lastTime = DateTime.MinValue;
            public int tradestat_lastBar = -1;
            public double tradestat_entryBar = -1;

            public double tradestat_wins = 0;
            public double tradestat_losses = 0;
            public double tradestat_ticks = 0; // overall ticks
            public DateTime tradestat_time = DateTime.MinValue;
            public double tradestat_tickslast = 0; // last ticks
            public double tradestat_ticksopen = 0; // last ticks

            public double tradestat_MAE = 0;
            public double tradestat_MFE = 0;
            public double tradestat_high = 0;
            public double tradestat_low = 0;

            public double tradestat_MAEtotal = 0;
            public double tradestat_MFEtotal = 0;
            public double tradestat_maxbars = 0;

            public double TickSize = 0.0;
            public double tradestat_slippage = 0;
            public string tradestat_logFile = string.Empty;
            public int tradestat_tradenumber = 0;
            public int tradestat_entriesShort = 0;
            public int tradestat_entriesLong = 0;
            public double tradestat_target = 0;
            public double tradestat_stop = 0;

            public bool TimeFilterEnabled = false;
            /// <summary>
            /// DateTime.Parse with only a time returns today's date at that time, read with the
            /// current culture when each instance is created, so the window's date part depends on
            /// the day of creation.
            /// </summary>
            public DateTime TimeFilterStart = DateTime.Parse("13:00");
            public DateTime TimeFilterEnd = DateTime.Parse("17:45");

        }
    }
}
