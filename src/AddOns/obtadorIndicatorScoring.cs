/*
 * Keeps a process-wide registry through which indicator instances share scores, values, names, arm
 * states and price levels. Everything is static, so all instances loaded in the same application
 * domain see the same arrays and dictionaries without holding references to each other. The
 * two-dimensional arrays are addressed as [indicator id, instrument id]. The dictionaries and the
 * event stack are concurrent collections that allow adds and lookups from several threads at once,
 * while the plain arrays have no locking of their own. The nested Level, Algo and algoevent
 * classes are plain field bags that callers fill in.
 */
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.Indicators;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Caching;

namespace NinjaTrader.NinjaScript.AddOns
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using NinjaTrader.Cbi;
    using NinjaTrader.Data;
    using NinjaTrader.NinjaScript.Indicators;
    using NinjaTrader.NinjaScript;



    // https://ninjatrader.com/support/forum/forum/ninjatrader-8/desktop-platform/750777-c-nssharedtypescache

    // https://ninjatrader.com/support/forum/forum/ninjatrader-8/desktop-platform/879905-strategy-responding-to-custom-indicator-signals
    // https://ninjatrader.com/support/helpGuides/nt8/?datastorageinmultipleaddo.htm
    // https://ninjatrader.com/support/helpGuides/nt8/faq___multiple_event_queues.htm
    // https://ninjatrader.com/support/helpGuides/nt8/?createnewlayout.htm
    // https://ninjatrader.com/support/helpGuides/nt8/createcustomtabpage.htm
    // https://ninjatrader.com/support/forum/forum/ninjatrader-8/indicator-development/1093785-shared-types-between-indicators
    // https://ninjatrader.com/support/helpGuides/nt8/?sharedindicatordata.htm
    // https://ninjatrader.com/support/helpGuides/nt8/?loggingdebugging_cmd_print.htm

    public class obtadorIndicatorScoring
    {
        /// <summary>
        /// Each shared array is sized [indexes, Instrumentindexes], so valid ids run 0 to 100 for
        /// the indicator and 0 to 9 for the instrument; any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        public const int indexes = 101; // max 100 indicators
        public const int Instrumentindexes = 10;

        public const string Version = "1.8a";
        public static int VersionReal() { return 1; }

        /// <summary>
        /// Static fields exist once per application domain, so these and all fields below are
        /// shared by every indicator instance rather than kept per chart.
        /// </summary>
        static int _TotalInstances = 0;
        static System.Runtime.Caching.ObjectCache _mcache;
        static CacheItemPolicy _policy;

        public static long SV_GetObjects = 0;
        public static long SV_PutObjects = 0;
        public static long SV_CacheHits = 0;

        static int _LevelID = 0;
        public static int LevelID;
        /// <summary>
        /// A ConcurrentStack is last-in first-out, so popping or enumerating it yields the most
        /// recent events first.
        /// </summary>
        public static System.Collections.Concurrent.ConcurrentStack<algoevent> AlgoEvents = new ConcurrentStack<algoevent>();

        public static System.Collections.Concurrent.ConcurrentDictionary<int, Level> levels = new ConcurrentDictionary<int, Level>();

        public static ConcurrentDictionary<string, obtadorIndicatorScoring.Algo> Algos = new ConcurrentDictionary<string, obtadorIndicatorScoring.Algo>();

        /// <summary>
        /// Cells start at 0, or null for the name array, until written, so a reader cannot tell an
        /// unwritten slot from a real zero.
        /// </summary>
        public static double[,] shared_iScore = new double[indexes, Instrumentindexes];

        public static double[,] shared_value = new double[indexes, Instrumentindexes];

        public static string[,] shared_iname = new string[indexes, Instrumentindexes];
        public static double[,] shared_actualValue = new double[indexes, Instrumentindexes];

        public static double[,] shared_algoArmDisarm = new double[indexes, Instrumentindexes];
        public static ConcurrentDictionary<string, double> GlobalExpressionVars = new ConcurrentDictionary<string, double>();
        public static double datalag = 0;  // wether we run tick replay or not

        #region IndicatorLogic

        /// <summary>
        /// Describes a price zone from zonelow to zonehigh; IsSupplyOrDemand is a signed byte, so
        /// it can carry a negative as well as a positive marker.
        /// </summary>
        public class Level
        {
            public int ID { get; set; }
            public string Name { get; set; }
            public double zonehigh { get; set; }
            public double zonelow { get; set; }
            public SByte IsSupplyOrDemand { get; set; }
            public int BIAS { get; set; }
            public DateTime Created { get; set; }
            public Instrument i { get; set; }
            public int shared_indicator_id { get; set; }
        }

        /// <summary>
        /// A single shared Level instance; because Level is a class, changing its properties
        /// through this field changes them for every user of it.
        /// </summary>
        static Level commonlevel = new Level();

        #endregion



        #region Algo Indicator stuff
        /// <summary>
        /// Public fields with no initializers: numbers start at 0, bools at false, DateTime at
        /// MinValue, and the two lists and the Instrument are null until assigned.
        /// </summary>
        public class Algo
        {
            public int id;
            public int instrument_id;
            public string Name;
            public string PrettyName;

            public double longvalue;
            public double shortvalue;

            public double priorValue;

            public double value0;
            public double value1;
            public double value2;
            public double value3;
            public double value4;

            public int currentBar;
            public int BIAS;
            public int BIASLastBar;
            public int BIASLastChangeBar;

            public bool IsBIASChangeBar;
            public DateTime TriggeredDT;
            public int Triggered;
            public int TriggeredBar;

            // price prediction
            public double slope;
            public double slopeChange;
            public int slopeIncreasing;

            public int inflection;
            public double inflectionprice;

            /// <summary>
            /// Instrument data
            /// </summary>
            public Instrument i;


            /// <summary>
            /// Each tuple names its elements, so code can read point.inflectionprice instead of
            /// Item1.
            /// </summary>
            public List<(double inflectionprice, double slopeChange, int currentBar)> inflectionPoints;
            public double maxprice;
            public double minprice;

            public int metric_flips;
            public int metric_shorts;
            public int metric_longs;
            public double metric_mfe;
            public double metric_mae;
            public double current_mfe;
            public double current_mae;
            public double current_entryPrice;
            public double metric_balance;
            public double metric_targetbalance;
            public double metric_targethit;
            public bool current_targetHit;
            public int last_signal;
            public double metric_stophit;
            public List<double> tradeOutcomes;
            public double InstrumentLastPrice;
            public bool trackPerformance;
            public bool IsMasterController;
            public string chartName;
        }
        #endregion
        #region Algo Logger stuff
        /// <summary>
        /// One log entry for the AlgoEvents stack, tagging an algo id with a text, a timestamp and
        /// a BIAS value.
        /// </summary>
        public class algoevent
        {
            public int algoid;
            public string description;
            public DateTime dt;
            public int BIAS;
        }
        #endregion


    }




}
