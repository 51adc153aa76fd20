/*
 * Declares the user settings and the nested helper types of the pelmeRel chart indicator, a
 * partial class that also implements AddOns.IProfileBarsAccessor. The settings carry Display
 * attributes, so the NinjaTrader property grid lists them under the Tabs, Trends and News groups,
 * sorted by Order within each group. The nested types hold state for several smoothing filters
 * (scalar Kalman pairs, a three-state unscented filter, an alpha-beta-gamma tracker and a double
 * EMA), for a regime-tracking TradingFilter, for a weighted panel of experts with rolling
 * performance, and for delta-tagged price bars. Most outputs are exposed through read-only or
 * private-set properties, so outside code reads the results while each type keeps its own state.
 */
#region Using declarations

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using System.ComponentModel.Design;
using System.Windows.Markup;

#endregion

namespace NinjaTrader.NinjaScript.Indicators

{
    public partial class
        pelmeRel : Indicator, AddOns.IProfileBarsAccessor
    {
        /// <summary>
        /// Opacity of an open tab as a fraction, where 1 is fully opaque. It is a float, so a value
        /// such as 0.85 is allowed, and the auto-property setter does not clamp values outside the
        /// range given in the Description.
        /// </summary>
        [Display(Name = "Open tab opacity", Description = "0.01 - 1", Order = 15, GroupName = "Tabs")]
        public float TabsOpacity { get; set; }

        [Display(Name = "Show Trend 1", Description = "Show the tabs on the chart", Order = 10, GroupName = "Trends")]
        public bool TrendsShowTrend1 { get; set; }

        [Display(Name = "  ↪ style", Description = "Show the tabs on the chart", Order = 12, GroupName = "Trends")]
        public Stroke TrendsTrend1Stroke { get; set; }

        [Display(Name = "Show Trend 2", Description = "Show the tabs on the chart", Order = 30, GroupName = "Trends")]
        public bool TrendsShowTrend2 { get; set; }

        [Display(Name = "  ↪ style", Description = "Show the tabs on the chart", Order = 32, GroupName = "Trends")]
        public Stroke TrendsTrend2Stroke { get; set; }

        [Display(Name = "Show Trend 3", Description = "Show the tabs on the chart", Order = 50, GroupName = "Trends")]
        public bool TrendsShowTrend3 { get; set; }

        [Display(Name = "  ↪ style", Description = "Show the tabs on the chart", Order = 52, GroupName = "Trends")]
        public Stroke TrendsTrend3Stroke { get; set; }

        /// <summary>
        /// Breakout marking uses Order 100, so it sorts after all three trend pairs in the Trends
        /// group.
        /// </summary>
        [Display(Name = "Mark breakout bars", Description = "Marks bars in a breakout", Order = 100,
            GroupName = "Trends")]
        public bool TrendsShowBreakoutBars { get; set; }

        /// <summary>
        /// Trend Magic has its own flag and Stroke at Orders 150/152, which places them last in the
        /// Trends group.
        /// </summary>
        [Display(Name = "Show obtador Trend Magic", Description = "Show the tabs on the chart", Order = 150,
            GroupName = "Trends")]
        public bool TrendsShowTrendMagic { get; set; }

        [Display(Name = "  ↪ style", Description = "Show the tabs on the chart", Order = 152, GroupName = "Trends")]
        public Stroke TrendsShowTrendMagicStroke { get; set; }

        /// <summary>
        /// The tab switches use Orders 500, 512 and 525 in the Tabs group, so they follow the
        /// opacity setting at Order 15.
        /// </summary>
        [Display(Name = "Show Notes", Description = "Enables the chart notes tab", Order = 500, GroupName = "Tabs")]
        public bool tabsShowNotes { get; set; }

        [Display(Name = "Show News", Description = "Enables the chart news tab", Order = 512, GroupName = "Tabs")]
        public bool tabsShowNews { get; set; }

        [Display(Name = "Show DOM", Description = "Enables the chart DOM tab", Order = 525, GroupName = "Tabs")]
        public bool tabsShowDOM { get; set; }

        /// <summary>
        /// The note text is a public string property, so it is serialized with the indicator's
        /// other settings in workspaces and templates.
        /// </summary>
        [Display(Name = "Notes", Description = "Chart notes - For simple storage", Order = 550, GroupName = "Tabs")]
        public string NotesString { get; set; }

        [Display(Name = "Show Experts", Description = "Chart notes - For simple storage", Order = 550, GroupName = "Tabs")]
        public bool tabsShowExperts { get; set; }

        [Display(Name = "Show News Alerts", Description = "Enables news alerts", Order = 552, GroupName = "News")]
        public bool ShowNewsAlerts { get; set; }

        /// <summary>
        /// This is a float, so a fractional lead time such as 2.5 minutes can be entered.
        /// </summary>
        [Display(Name = " ↪ alert warning time (mins)", Description = "The number of minutes before the news event to start alerting", Order = 582, GroupName = "News")]
        public float ShowNewsAlertsMins { get; set; }

        #region FixedMinHeap

        /// <summary>
        /// A generic heap with a fixed backing array. Its ordering comes only from the injected
        /// IComparer, not from T itself.
        /// </summary>
        internal sealed class FixedMinHeap<T>
        {
            /// <summary>
            /// Because the field is readonly, the array reference cannot be replaced after
            /// construction, and an array's length never changes.
            /// </summary>
            private readonly T[] _data;
            private readonly IComparer<T> _comparer;
            /// <summary>
            /// Count exposes this field, while Capacity is held separately, so occupancy and size
            /// are tracked apart.
            /// </summary>
            private int _count;

            public int Count => _count;
            /// <summary>
            /// Capacity is a get-only auto-property, so it can be assigned only in a constructor
            /// and stays fixed afterwards.
            /// </summary>
            public int Capacity { get; }
        }

        #endregion
        #region TradingFilter

        /// <summary>
        /// Simple Trading Filter - Combines Kalman Filter with Trend, Breakout, and Volatility Analysis
        /// Provides a unified trading signal by combining three scale Kalman filters with market regime detection
        /// </summary>
        public class TradingFilter
        {
            #region Constants

            // Constants
            private const int BreakoutMemoryBars = 500; // How many bars to check back for breakouts
            /// <summary>
            /// The trend look-back of 100 bars is one fifth of the 500-bar breakout look-back
            /// above.
            /// </summary>
            private const int TrendMemoryBars = 100; // How many bars to consider for trend analysis
            /// <summary>
            /// StrongTrendThreshold below is 0.35, about 2.3 times this value, so any value above
            /// the strong level is also above this one.
            /// </summary>
            private const double TrendThreshold = 0.15; // Velocity threshold for trend detection
            private const double StrongTrendThreshold = 0.35; // Strong trend threshold
            private const double VolatilityThreshold = 1.5; // Volatility threshold for breakout detection

            #endregion

            #region Regime thresholds (adaptive)


            /// <summary>
            /// The session extremes of slope and deviation start at 0 rather than at a first
            /// observed value.
            /// </summary>
            private double sessionMaxSlope = 0;
            private double sessionMinSlope = 0;
            private double sessionMaxDeviation = 0;

            // Rolling historical thresholds (use to avoid reacting to short parabolic spikes)
            private double trendSlopeThreshold = 0.001; // Default fallback
            /// <summary>
            /// The breakout slope fallback is six times the trend fallback (0.006 against 0.001).
            /// The price-based pair below has a ratio of four (2.0 against 0.5).
            /// </summary>
            private double breakoutSlopeThreshold = 0.006; // Default fallback

            // Alternative thresholds based on price deviation instead of slope
            private double trendPriceThreshold = 0.5; // Price deviation threshold
            private double breakoutPriceThreshold = 2.0; // Price deviation threshold

            // Regime tracking over time for better classification
            private List<MarketRegime> recentRegimes = new List<MarketRegime>();
            /// <summary>
            /// The dictionary starts empty. Reading a regime that has not been added yet through
            /// the indexer throws KeyNotFoundException, unless the read is guarded by TryGetValue
            /// or ContainsKey.
            /// </summary>
            private Dictionary<MarketRegime, int> regimeCounts = new Dictionary<MarketRegime, int>();
            /// <summary>
            /// Starts as MarketRegime.Unknown, the same starting value as lastRegime.
            /// </summary>
            private MarketRegime dominantTrend = MarketRegime.Unknown;

            #endregion

            #region MAIN

            // Market context
            public double marketVelocity;

            public double marketAcceleration;
            private FixedLengthQueueDouble recentPriceChanges;


            // Public properties for PelmeRel access
            public MarketRegime CurrentRegime { get; private set; }
            /// <summary>
            /// MarketRegime, FilterRegime and CombinedRegime are separate readings alongside
            /// CurrentRegime. Each has a private setter, so only TradingFilter can assign them.
            /// </summary>
            public MarketRegime MarketRegime { get; private set; }
            public MarketRegime FilterRegime { get; private set; }
            public MarketRegime CombinedRegime { get; private set; }
            public double FastTrendStrength { get; private set; }
            public double MediumTrendStrength { get; private set; }
            public double SlowTrendStrength { get; private set; }
            /// <summary>
            /// Both breakout flags default to false, so a fresh filter reports no breakout in
            /// either direction.
            /// </summary>
            public bool isBreakoutUp { get; private set; } = false;
            public bool isBreakoutDown { get; private set; } = false;
            /// <summary>
            /// The last-breakout markers start at -100000, far below any non-negative bar index.
            /// Unlike the breakout flags, their setters are public, so outside code can also write
            /// them.
            /// </summary>
            public int isBreakoutUpLast { get; set; } = -100000;
            public int isBreakoutDownLast { get; set; } = -100000;
            public double PriceVsPrediction { get; private set; }



            // Scale states
            public ScaleState fastState;
            /// <summary>
            /// These are public mutable fields, so callers can read a scale's state object directly
            /// and can even replace it.
            /// </summary>
            public ScaleState mediumState;
            public ScaleState slowState;

            // Price history
            public readonly List<double> priceHistory;
            /// <summary>
            /// readonly fixes the list reference but not its contents. With no initializer, the
            /// list stays null unless a constructor assigns it, and the same holds for priceHistory
            /// above.
            /// </summary>
            private readonly List<double> predictionErrors;
            private int barCount;

            // Session volatility
            public double sessionVolatility;
            private bool isInitialized;

            public (int fast, int medium, int slow)
                ScalePeriods { get; set; } // Scale periods based on expected session length

            /// <summary>
            /// A plain int with no validation. It is 0 until a caller sets it.
            /// </summary>
            public int ExpectedSessionBars { get; set; } // Expected number of bars per session (e.g., 20 for 20 bar

            #endregion
            #region ML Features

            // Enhanced regime tracking with performance
            private List<RegimeState> regimeStates;
            /// <summary>
            /// Like regimeStates above and the collections below, this has no initializer, so it is
            /// null until a constructor assigns it. Only the recent* lists further down start out
            /// empty.
            /// </summary>
            private Dictionary<MarketRegime, List<int>> stateDurations;
            /// <summary>
            /// The key is a value tuple, which compares element by element. A lookup with any equal
            /// (from, to) pair therefore finds the same count.
            /// </summary>
            private Dictionary<(MarketRegime from, MarketRegime to), int> transitionCounts;
            private List<RegimePerformance> regimePerformances;
            private Dictionary<MarketRegime, RegimeStats> regimeStats;
            private List<double> priceVelocities;

            // Additional member variables needed
            private double strongTrendSlopeThreshold = 0.1; // Default value
            /// <summary>
            /// Each strong level is double its weak counterpart: slope 0.1 against 0.05, and price
            /// 2.0 against 1.0.
            /// </summary>
            private double weakTrendSlopeThreshold = 0.05; // Default value
            private double strongPriceThreshold = 2.0; // Default value
            private double weakPriceThreshold = 1.0; // Default value

            // Track recent market measurements used for dynamic thresholds / calibration
            private List<double> recentSlopes = new List<double>();
            /// <summary>
            /// These lists are initialized empty, unlike the ML collections above, so values can be
            /// appended without a constructor creating them first.
            /// </summary>
            private List<double> recentDeviations = new List<double>();
            private List<double> recentVolatilities = new List<double>();

            #endregion
            // Main public properties
            public double Prediction { get; private set; }
            public double OverallVelocity { get; private set; }
            public double OverallAcceleration { get; private set; }
            /// <summary>
            /// A three-part output with named elements. previousPriorOutput holds the same tuple
            /// type, and because value tuples are copied on assignment, it keeps an independent
            /// snapshot.
            /// </summary>
            public (double PredictedSlopeAngle, double Prediction, double Confidence) PriorOutput { get; private set; }
            /// <summary>
            /// Get-only with no initializer, so it reads 0 unless a constructor assigns it. Unlike
            /// the neighbouring outputs, it has no private setter.
            /// </summary>
            public double Confidence { get; }


            // Additional tracking variable
            private MarketRegime lastRegime = MarketRegime.Unknown;
            private int regimeBarsCount = 0;


            #region Prediction Slope Angle

            // Slope angle tracking
            private int samplesCollected = 0;
            private double continuationProbabilitySmoothed;

            /// <summary>
            /// Fields from here on have no access modifier, so they are private, the C# default for
            /// class members.
            /// </summary>
            MarketRegime candidateRegime;

            MarketRegime previousCombinedRegime;

            MarketRegime previousFilterRegime;

            MarketRegime previousMarketRegime;

            double smoothedVelocity;

            double smoothedAcceleration;

            double trendStrengthSum;

            bool hasRegimeChanged;

            bool isWarmedUp;

            int sessionBarIndex;

            int regimeRunLength;

            double lastPredictionError;

            (int fast, int medium, int slow) previousScalePeriods;

            int warmupBars;

            double lastSlope;

            double lastDeviation;

            double lastVolatility;

            /// <summary>
            /// The private setter means only TradingFilter can assign the angle, while callers can
            /// read it.
            /// </summary>
            public double PredictionSlopeAngle { get; private set; }

            (double PredictedSlopeAngle, double Prediction, double Confidence) previousPriorOutput;

            double smoothedSlope;

            double smoothedDeviation;

            /// <summary>
            /// MEAN REVERSION PRESSURE
            /// Measures how likely price is to revert to the prediction line
            /// High pressure with decreasing distance = mean reversion happening
            /// </summary>
            public double MeanReversionPressure { get; private set; }

            #endregion
            #region ML Performance

            /// <summary>
            /// Performance summary for a trending regime (Upper or Lower)
            /// Aggregates trends of same direction for statistical analysis
            ///
            /// Usage: Call GetPerformanceSummary(regime) to analyze how different
            /// trend types (weak vs strong, brief vs extended) perform
            /// </summary>
            private class RegimePerformance
            {
                /// <summary>
                /// Regime selects the excursion formulas below. For UpperTrend with StartPrice 100,
                /// MinPrice 98 and MaxPrice 105, MaxAdverseExcursion is 100 - 98 = 2 and
                /// MaxFavorableExcursion is 105 - 100 = 5. Any other regime takes the second
                /// branch, so StartPrice 100 with MinPrice 96 gives a favorable excursion of 4.
                /// </summary>
                public MarketRegime Regime; // Which trend direction (Upper or Lower)
                public int StartBar; // When the trend started
                public int Duration; // How many bars the trend lasted
                public double StartPrice; // Price at start of trend
                /// <summary>
                /// TotalMove is EndPrice minus StartPrice, so it is negative when price fell. For
                /// example, a move from 100 to 97 gives -3.
                /// </summary>
                public double EndPrice; // Price at end of trend
                public double MaxPrice; // Highest price during trend
                public double MinPrice; // Lowest price during trend

                // Calculate actual price movement of the trend
                public double TotalMove => EndPrice - StartPrice;

                // Max adverse excursion = biggest drawdown against the trend direction
                // For upper trend: how much it dropped from peak before/during trend
                public double MaxAdverseExcursion => Regime == MarketRegime.UpperTrend
                    ? StartPrice - MinPrice
                    : MaxPrice - StartPrice;

                // Max favorable excursion = best profit in the trend direction
                // For upper trend: how much it rose from start to peak
                public double MaxFavorableExcursion => Regime == MarketRegime.UpperTrend
                    ? MaxPrice - StartPrice
                    : StartPrice - MinPrice;
            }

            /// <summary>
            /// Running totals kept per regime, from which the two averages below are derived.
            /// </summary>
            private class RegimeStats
            {
                public int TotalOccurrences;
                public int TotalBars;
                public double TotalPriceMove;
                public double BestMove;
                public double WorstMove;
                public double WinRate;

                /// <summary>
                /// Guarded against zero occurrences, so it returns 0 instead of NaN or infinity.
                /// For example, a TotalPriceMove of 12 over 4 occurrences gives 3.
                /// </summary>
                public double AvgMove => TotalOccurrences > 0 ? TotalPriceMove / TotalOccurrences : 0;
                /// <summary>
                /// The cast to double avoids integer division. For example, 45 TotalBars over 4
                /// occurrences gives 11.25, not 11.
                /// </summary>
                public double AvgBars => TotalOccurrences > 0 ? TotalBars / (double)TotalOccurrences : 0;
            }

            /// <summary>
            /// Comprehensive feature set combining all three ML approaches
            /// </summary>
            public class MLFeatures
            {
                // Core Kalman data
                public double SlowTrendStrength;
                /// <summary>
                /// MLFeatures uses plain public fields, so an instance is a mutable set of values
                /// filled and read field by field.
                /// </summary>
                public double MediumTrendStrength;
                public double FastTrendStrength;
                public double PriceVsPrediction;

                public double PriceVsFastPrediction;
                public double PriceVsMediumPrediction;
                public double PriceVsSlowPrediction;

                // Enhanced regime features
                public int CurrentRegime;
                /// <summary>
                /// CurrentRegime just above is an int, not a MarketRegime, so the regime is carried
                /// as its numeric enum value.
                /// </summary>
                public double RegimeConfidence;
                public double ScaleAgreement;

                // Market dynamics
                public double NormalizedVolatility;

                // Prediction slope angle features
                public double PredictionSlopeAngle;
                public double MeanReversionPressure;

                // Performance features
                public double ContinuationProbability;
                public double RecentPerformance;
            }

            /// <summary>
            /// Performance metrics for evaluating filter effectiveness
            /// </summary>
            public class PerformanceMetrics
            {
                /// <summary>
                /// All of these default to 0. BarsSinceLastLargeError is the only integer among
                /// them.
                /// </summary>
                public double MeanAbsoluteError;
                public double ErrorVsVolatilityRatio;
                public double PredictionImprovementVsRandomWalk;
                public int BarsSinceLastLargeError;
                public double RegimeDetectionAccuracy;
            }

            /// <summary>
            /// Up and down figures sit in parallel fields, so each direction can be read on its
            /// own.
            /// </summary>
            public class PerformanceSummary
            {
                public double UpWinRate; // % of Upper trends that improved the market
                public double DownWinRate; // % of Lower trends that improved the market
                public double AvgUpMove; // Average price increase for Upper trends
                public double AvgDownMove; // Average price decrease for Lower trends
                public double BestUpMove; // Biggest single Upper trend gain
                public double BestDownMove; // Biggest single Lower trend gain (as positive number)
                public double AvgUpBars; // Average duration of Upper trends
                public double AvgDownBars; // Average duration of Lower trends
                public double NetMovePerBar; // Average price movement per trend, accounting for direction
                public int TotalTrends; // Count of Kalman Upper/Lower trends examined
                public double ProfitFactor;

                public double Expectancy;

                // Symmetric metrics
                public double AvgWinLossRatio; // Should be similar for both directions in healthy markets
            }

            #endregion

            #region GetCombinedSignal

            /// <summary>
            /// A lighter record than RegimePerformance. It keeps the start price, end price and
            /// duration, but not the highs and lows that the excursion figures need.
            /// </summary>
            private class RegimeState
            {
                public MarketRegime Regime;
                public int StartBar;
                public int Duration;
                public double PriceAtStart;
                public double PriceAtEnd;
            }

            #endregion
        }

        #endregion
        #region Ukf3s

        /// <summary>
        /// A 3-state UKF that tracks:
        ///   Price => [0]
        ///   Velocity => [1]
        ///   Acceleration => [2]
        ///
        /// Process model:
        ///   pos' = pos + vel*dt + 0.5*accel*dt^2
        ///   vel' = vel + accel*dt
        ///   accel' = accel
        ///
        /// Observation model:
        ///   We only directly observe 'Price' => measurement noise on [0].
        ///
        /// Then we estimate velocity and acceleration through the filter's state.
        /// </summary>
        public class Ukf3s
        {
            // State dimension = 3 => [Price, Velocity, Accel]
            private const int StateDimension = 3;

            // Number of sigma points = 2*n + 1 = 7
            private const int sigmaCount = (2 * StateDimension) + 1;

            // Tuning parameters for sigma-point weighting
            private readonly double alpha;
            /// <summary>
            /// alpha, beta and kappa are readonly, so the sigma-point spread is fixed for the
            /// filter's lifetime once a constructor sets it.
            /// </summary>
            private readonly double beta;
            private readonly double kappa;

            // Filter state and covariance
            private double[] x;
            /// <summary>
            /// The covariance of the state x, indexed the same way: [0] is price, [1] is velocity
            /// and [2] is acceleration.
            /// </summary>
            private double[,] P;

            // Sigma weights
            private double[] Wm;
            /// <summary>
            /// In the standard unscented transform, Wm weights the sigma points when forming the
            /// mean and Wc when forming the covariance, with one weight per sigma point.
            /// </summary>
            private double[] Wc;

            // Dynamics
            private double dt;
            /// <summary>
            /// Unlike the sigma tuning values, dt and the two noise levels are not readonly, so
            /// they can change after construction.
            /// </summary>
            private double processNoise;
            private double measurementNoise;

            /// <summary>
            /// Jerk is kept outside the three-element state, next to the previous velocity and
            /// acceleration, so it has no covariance entry of its own.
            /// </summary>
            private double prevVelocity;
            private double prevAcceleration;
            private double jerk;

            // Public read-only properties
            public double Price => x[0];
            public double Velocity => x[1];
            public double Acceleration => x[2];
            public double Jerk => jerk;
            /// <summary>
            /// These give the size without the sign. For example, an acceleration of -0.4 reads as
            /// 0.4.
            /// </summary>
            public double AbsAcceleration => Math.Abs(x[2]);
            public double AbsJerk => Math.Abs(jerk);
        }

        #endregion
        #region AlphaBetaGammaFilter

        /// <summary>
        /// A fixed-gain tracker of position, velocity and acceleration. The three gains are
        /// readonly, so its responsiveness is set once per instance, and Pred reports the position
        /// estimate.
        /// </summary>
        public class AlphaBetaGammaFilter
        {
            private double position;
            private double velocity;
            private double acceleration;

            // Gains (tunable)
            private readonly double alpha; // position gain
            private readonly double beta; // velocity gain
            private readonly double gamma; // acceleration gain


            // Public outputs
            public double Pred => position;
            public double Velocity => velocity;
            public double Acceleration => acceleration;
        }

        #endregion

        #region obtadorTrendMagic

        /// <summary>
        /// Holds parameter fields named for CCI and ATR periods and an ATR multiplier. They are
        /// public doubles, so callers can change them at any time, and a fractional period is not
        /// rejected.
        /// </summary>
        internal class obtadorTrendMagicint
        {
            // Parameters
            public double atrPeriod;
            public double cciPeriod;
            public double atrMult;

            // Internal state

            double cciVal;
            double atrVal;
            double upTrend;
            double downTrend;

            /// <summary>
            /// Defaults to 0 until it is set, and GetDirection returns it unchanged.
            /// </summary>
            int Direction;

            // Lazy buffers for NinjaScript series
            double[] lineColor;

            /// <summary>
            /// GetTrend reads element 0 of this array, so it throws while the array is still null
            /// or empty.
            /// </summary>
            double[] Trend;
            int trendCounter;

            public int GetDirection => Direction;

            public double GetTrend => Trend[0];

            /// <summary>
            /// GetTrendcount returns the int counter widened to double.
            /// </summary>
            public double GetTrendcount => trendCounter;
        }
        #endregion
        #region Experts




        // Rolling performance tracking for an expert
        public class ExpertPerformance
        {
            private const int ROLLING_WINDOW = 150; // how many predictions are tracked
            /// <summary>
            /// This queue is public, so outside code can read or alter the hit-and-miss history
            /// directly. Queue&lt;T&gt; has no size limit of its own, so the 150-entry window is
            /// not enforced by the queue.
            /// </summary>
            public Queue<bool> recentPredictions = new Queue<bool>();

            // Track each trade's PnL for the rolling window
            private Queue<double> recentPnl = new Queue<double>();

            private string expertLabel;
            private int currentStreak;
            private int rollingIndex;
            /// <summary>
            /// The running sum and sum of squares of PnL are the two totals needed for a mean and
            /// variance without revisiting each trade. For example, PnLs of 2 and 4 give a sum of 6
            /// and squares of 20, so the mean is 3 and the variance is 20/2 - 9 = 1.
            /// </summary>
            private double pnlSum;
            private double pnlSquaredSum;

            // Name of the expert
            public string ExpertName { get; set; }

            // Number of predictions we’ve made
            public int TotalPredictions { get; private set; }

            // How many we got right (based on price direction matching the bias)
            public int CorrectPredictions { get; private set; }

            // Accumulated PnL across all predictions
            public double TotalPnl { get; private set; }

            // How many dollars we netted (win/loss logic or bar-based PnL)
            public double NetGain { get; private set; }

            // Computed on the fly
            public double Accuracy => (TotalPredictions == 0)
                ? 0
                : (double)CorrectPredictions / TotalPredictions;

            /// <summary>
            /// Uses lifetime totals, not the rolling window. For example, a TotalPnl of 300 over 12
            /// predictions gives 25. Like Accuracy above, it returns 0 when there are no
            /// predictions rather than dividing by zero, and 9 correct of 12 gives an accuracy of
            /// 0.75.
            /// </summary>
            public double AveragePnlPerTrade => (TotalPredictions == 0)
                ? 0
                : TotalPnl / TotalPredictions;
        }

        /// <summary>
        /// One member of the weighted panel. Its raw outputs have public setters, while FinalScore
        /// and WeightedScore have private setters, so only this class can assign them.
        /// </summary>
        public class
            Experts
        {
            /// <summary>
            /// The private last* fields sit beside public properties with similar names. They are
            /// separate storage, not backing fields, because those properties are auto-properties.
            /// </summary>
            private MarketBias lastPrediction;
            private double lastClosePrice;

            private string expertName;
            private double lastWeight;
            private bool wasActive;
            private double lastRawScore;
            private double lastRawBias;
            private double lastRawConfidence;
            private double lastBiasMidPoint;
            private Dictionary<string, object> customValues;
            private double lastFinalScore;
            private double lastWeightedScore;
            /// <summary>
            /// A stored delegate, like the public UpdateFunction. Both are null until assigned, so
            /// invoking either one unassigned throws NullReferenceException unless the call is made
            /// with ?.Invoke().
            /// </summary>
            private Action pendingUpdate;
            private MarketState lastMarketState;
            private MarketBias lastMarketBias;
            private double lastConfidence;
            /// <summary>
            /// performanceTracker and the Performance property are separate. Performance has a
            /// private setter and no initializer, so it is null until this class assigns it.
            /// </summary>
            private ExpertPerformance performanceTracker;

            // A name for each “expert”
            public string Name { get; set; }

            // How much influence does this expert have?  (0..1 or any scale)
            public double Weight { get; set; } = 1.0; // default weight

            // If an expert doesn’t want to contribute at all, set this to false
            public bool IsActive { get; set; } = true;

            // Raw outputs from the expert (Score > Bias > Prediction)
            public double RawScore { get; set; }
            public double RawBias { get; set; }
            public double RawConfidence { get; set; }

            /// <summary>
            /// RawBias is read relative to this value because its scale is not fixed. For example,
            /// 0.6 against a midpoint of 0.5 sits above the midpoint.
            /// </summary>
            public double BiasMidPoint { get; set; } // could be 50 or 0.5 or 0, etc.

            // Custom or optional data that experts might pass around
            public Dictionary<string, object> CustomData { get; set; } = new Dictionary<string, object>();

            public double FinalScore { get; private set; }
            public double WeightedScore { get; private set; }

            /// <summary>
            /// The function the expert will call to update its own RawScore, RawBias, RawConfidence
            /// (Kept as an Action to preserve calling semantics e.g. .UpdateFunction())
            /// </summary>
            public Action UpdateFunction { get; set; }

            // Strongly-typed representation of market state and bias.
            public MarketState CurrentMarketState { get; set; }

            public MarketBias CurrentMarketBias { get; set; }
            public double Confidence { get; set; }

            // Add this property to track each expert's rolling performance
            public ExpertPerformance Performance { get; private set; }
        }

        /// <summary>
        /// FinalScore is a float while WeightedScore is a double, so arithmetic that mixes the two
        /// promotes to double.
        /// </summary>
        public class MarketRecommendation
        {
            /// <summary>
            /// These private fields are separate storage from the public auto-properties they
            /// resemble.
            /// </summary>
            private string expertLabel;
            private MarketBias recommendedBias;
            private double confidenceValue;
            private double weightValue;
            private float finalScoreValue;
            private double weightedScoreValue;

            // Name/ID of the expert that produced this recommendation
            public string ExpertName { get; set; }

            // Strongly-typed recommended action (e.g., Bullish, Bearish, Neutral)
            public MarketBias RecommendedAction { get; set; }

            // How strongly the expert believes in its recommendation (0..1 or 0..100, etc.)
            public double Confidence { get; set; }

            // The expert’s internal or ensemble weighting
            public double Weight { get; set; }

            // The final score as a float (0..100)
            public float FinalScore { get; set; }

            // The “weighted score” used by the ensemble
            public double WeightedScore { get; set; }
        }

        #endregion
        #region DeltaBars

        /// <summary>
        /// Values are floats, so prices keep about seven significant digits, and each bar carries
        /// two independent filtered price-and-velocity pairs.
        /// </summary>
        private class DeltaBars
        {
            /// <summary>
            /// A public field, so the history limit can be changed from outside at any time.
            /// </summary>
            public int maxHistory;
            /// <summary>
            /// BarHistory returns this same list rather than a copy, so callers that add to it
            /// change the bar's history. readonly only stops the reference from being replaced.
            /// </summary>
            private readonly List<DeltaBars> _barHistory;
            private readonly double deltaThreshold;
            /// <summary>
            /// The raw* fields are private and separate from the public OHLC properties, which any
            /// caller can set.
            /// </summary>
            private float rawOpen;
            private float rawHigh;
            private float rawLow;
            private float rawClose;
            private float rawCumulativeDelta;
            private DateTime rawStartTime;

            /// <summary>
            /// The public Filtered* properties have private setters, so only the bar itself can
            /// update these estimates.
            /// </summary>
            private float filteredPriceEstimate;
            private float filteredVelocityEstimate;
            private float filteredPriceEstimate2;
            private float filteredVelocityEstimate2;

            public float Open { get; set; }
            public float High { get; set; }
            public float Low { get; set; }
            public float Close { get; set; }
            public float CumulativeDelta { get; set; }
            public DateTime StartTime { get; set; }
            public float FilteredPrice { get; private set; }
            public float FilteredVelocity { get; private set; }
            public float FilteredPrice2 { get; private set; }
            public float FilteredVelocity2 { get; private set; }
            public List<DeltaBars> BarHistory => _barHistory;
        }

        #endregion
        #region KalmanFilter2D
        /// <summary>
        /// A two-state tracker of position and velocity, with covariance array P and fixed Q, R and
        /// dt. Position and Velocity can be read by anyone but are set only inside the class.
        /// </summary>
        private class KalmanFilter2D
        {
            private double[,] P; // Covariance matrix
            private readonly double Q; // Process noise
            private readonly double R; // Measurement noise
            private readonly double dt; // Time step
            /// <summary>
            /// The two gains are stored apart from P and are not readonly.
            /// </summary>
            private double positionGain;
            private double velocityGain;
            public double Position { get; private set; }
            public double Velocity { get; private set; }
        }
        #endregion
        #region CorrectedKalmanFilter
        /// <summary>
        /// Keeps its 2x2 covariance as four scalars (_p11, _p12, _p21, _p22) instead of an array.
        /// The noise levels _q and _r are readonly.
        /// </summary>
        public class CorrectedKalmanFilter
        {
            // State variables
            private double _x; // Position/Price estimate
            private double _v; // Velocity estimate

            // Covariance matrix (P)
            private double _p11, _p12, _p21, _p22;

            // Timing
            private DateTime _lastUpdate;

            // Noise parameters
            private readonly double _q; // Process noise
            private readonly double _r; // Measurement noise

            // Public properties for measurements
            public double Position => _x; // Use Kalman estimate for Position
            public double Velocity => _v; // Use Kalman estimate for Velocity
        }
        #endregion
        #region obtadorDEMA

        /// <summary>
        /// State for a double EMA. A DEMA is conventionally twice an EMA minus the EMA of that EMA,
        /// which fits the paired _ema1 and _ema2. _initialized and _count start as false and 0.
        /// </summary>
        public class obtadorDEMA
        {
            private readonly int _length;
            private readonly double _multiplier;
            private bool _initialized;
            private double _ema1;
            private double _ema2;
            private int _count;
            /// <summary>
            /// A readonly queue reference. With no initializer, it is null unless a constructor
            /// creates it.
            /// </summary>
            private readonly Queue<double> _window; // inputs that seed the averages with an SMA
            private double lastInput;

            // The final DEMA value
            public double Current { get; private set; }
        }

        #endregion
    }
}
