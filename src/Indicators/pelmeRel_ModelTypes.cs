/*
 * Declares the nested data holders, trackers, enums and voting strategies that the pelmeRel
 * indicator uses for its panels, its model ensemble, news handling and signal settings. Most types
 * here only carry fields or properties. The parts that compute something are the three
 * IVotingMethod implementations, the null-tolerant KeyComparer, the DigitalFilterTrend
 * constructor, the date-parsing properties of NewsEvent and FinancialNewsData, and the
 * field-by-field equality of BothOutcomesCacheKey. Each voting method turns a list of (float key,
 * record) neighbours into a winning label plus up to three supporting records, so callers can swap
 * strategies through the shared interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.NinjaScript.AddOns;
using Newtonsoft.Json;
using SharpDX.Direct2D1;

namespace NinjaTrader.NinjaScript.Indicators
{
    public partial class pelmeRel : Indicator, IProfileBarsAccessor
    {
        public partial class TradeOutcome
        {
            /// <summary>
            /// The excursion values are nullable, so an excursion that was never filled in reads as
            /// null instead of a zero that looks like a real result.
            /// </summary>
            public double? LongMFE { get; set; }
            public double? LongMFEpts { get; set; }
            public double? LongMFEpercent { get; set; }
            public double LongExitBar { get; set; }
            public double LongExitPrice { get; set; }
            public double LongNormalizedPnL { get; set; }
            public int ShortResult { get; set; }
            public double? ShortMAE { get; set; }
            public double? ShortMAEpts { get; set; }
            public double? ShortMFE { get; set; }
            public double? ShortMFEpts { get; set; }
            public double? ShortMFEpercent { get; set; }
            public double ShortNormalizedPnL { get; set; }
            public double ShortExitBar { get; set; }
            public double ShortExitPrice { get; set; }
            public double NetNormalizedEdge { get; set; }
            public double EfficiencyScore { get; set; }
        }

        /// <summary>
        /// Holds per-feature means, standard deviations and weights together with percentile
        /// clipping limits; the bound arrays are private, so only members of this class can read or
        /// change them.
        /// </summary>
        public class FeatureStandardizer
        {
            /// <summary>
            /// Both percentiles are on a 0–100 scale, as the upper default of 99.99 shows, not on a
            /// 0–1 scale.
            /// </summary>
            public float LowerPercentile = 0.01f;
            public float UpperPercentile = 99.99f;
            private float[] LowerBounds;
            private float[] UpperBounds;
            public float[] Means { get; set; }

            public float[] StdDevs { get; set; }
            public float[] Weights { get; set; }
        }

        /// <summary>
        /// Private to pelmeRel, so only the indicator's own code can create it; it keeps
        /// min/max ranges next to per-expert mean, spread and weight arrays.
        /// </summary>
        private class NormalisationData
        {
            public float[] Mins { get; set; }
            public float[] Maxs { get; set; }
            public float[] Means { get; set; } // per-expert means
            public float[] StdDevs { get; set; } // per-expert std devs
            public float[] Weights { get; set; } // per-expert weights
        }

        /// <summary>
        /// Starts both current and previous bias at NEUTRAL. The setters are private, so outside
        /// code can read the bias but only the tracker can change it.
        /// </summary>
        public class BiasStateHysteresisTracker
        {
            private MarketBias _currentBias = MarketBias.NEUTRAL;
            private MarketBias _previousBias = MarketBias.NEUTRAL;

            /// <summary>
            /// Unlike the bias properties, this counter is a public writable field, so outside code
            /// can change it directly.
            /// </summary>
            public int biasHoldCounter = 0;
            private readonly int confirmThreshold; // candles to wait before switching bias
            /// <summary>
            /// Handlers receive two MarketBias values, matching the current/previous pair the
            /// tracker keeps.
            /// </summary>
            public event Action<MarketBias, MarketBias> OnBiasChanged;

            public MarketBias CurrentBias { get => _currentBias; private set => _currentBias = value; }
            public MarketBias PreviousBias { get => _previousBias; private set => _previousBias = value; }
        }

        /// <summary>
        /// Slope and Intercept give the fitted line, StartX and EndX bound it on an integer x axis,
        /// and StdDev, UpperBand and LowerBand describe the band around it.
        /// </summary>
        public class RegressionChannelResult
        {
            public double Slope { get; set; }
            public double Intercept { get; set; }
            public double StdDev { get; set; }
            public double StartPrice { get; set; }
            public double EndPrice { get; set; }
            public int StartX { get; set; }
            public int EndX { get; set; }
            public double UpperBand { get; set; }
            public double LowerBand { get; set; }
        }

        /// <summary>
        /// 
        /// GridRow holds a row of text or combined text+value
        /// 
        /// </summary>
        public class GridRow
        {
            /// <summary>
            /// The private setter fixes the key once the row is built.
            /// </summary>
            public string Key { get; private set; }

            public string Title { get; set; }
            public string Content { get; set; }

            /// <summary>
            /// Selects between a Normal row, which is text only, and a ValueBar row, which also has
            /// Value01 and ValueFillBrush.
            /// </summary>
            public GridRowType RowType { get; set; }
            public Brush TitleBrush { get; set; }
            public Brush ContentBrush { get; set; }

            public float Value01 { get; set; }
            public Brush ValueFillBrush { get; set; }
        }

        /// <summary>
        /// GridPanel manages multiple rows and draws them in a two-column layout.
        /// Each row has a width for the title column and a width for the content column.
        /// </summary>
        public class GridPanel
        {
            #region Fields
            /// <summary>
            /// Rows are stored by string key, so each key maps to at most one row.
            /// </summary>
            private readonly Dictionary<string, pelmeRel.GridRow> rows = new Dictionary<string, GridRow>();
            #endregion

            #region Public Properties
            /// <summary>
            /// Column widths and row height have private setters, so only GridPanel itself can
            /// change the layout size.
            /// </summary>
            public float TitleColumnWidth { get; private set; }
            public float ContentColumnWidth { get; private set;}
            public float RowHeight { get; private set; }

            public Brush GridLineBrush { get; set; }
            public bool DrawGridLines { get; set; }

            public string MainTitle { get; set; }
            public Brush MainTitleBrush { get; set; }

            /// <summary>
            /// Returns the dictionary's live value collection rather than a copy, so later
            /// additions and removals show through. Changing rows while enumerating it throws, and
            /// Dictionary does not guarantee the enumeration order.
            /// </summary>
            public IEnumerable<GridRow> AllRows
            {
                get { return rows.Values; }
            }
            #endregion
        }

        /// <summary>
        /// Pairs one price with its VolumeInfoItem.
        /// </summary>
        private class PriceLevel
        {
            public double Price { get; set; }
            public VolumeInfoItem VolumeInfo { get; set; }
        }

        /// <summary>
        /// Keeps a reference to the parent indicator and separate lists for active and completed
        /// zones. _thresholds holds bar-count/multiplier pairs, and _maxZonesToDraw is a separate
        /// cap on drawing.
        /// </summary>
        private class ConsolidationTracker
        {
            private pelmeRel _parent;
            private List<ConsThreshold> _thresholds;
            private List<ConsolidationZone> _activeZones;
            private List<ConsolidationZone> _completedZones;
            private int _maxZonesToDraw;
            private bool _isInitialized;

            /// <summary>
            /// Read-only view of _isInitialized, so callers can check setup state but cannot set
            /// it.
            /// </summary>
            public bool IsInitialized => _isInitialized;

            public class ConsolidationZone
            {
                public int StartBar;
                public int EndBar;
                public double High;
                public double Low;
                public int BarCount;
                public string DrawTag;
            }

            /// <summary>
            /// Because this is a struct, an entry read from _thresholds is a copy, and changing its
            /// Bars or Multiplier leaves the list entry unchanged.
            /// </summary>
            private struct ConsThreshold
            {
                public int Bars;
                public float Multiplier;
            }
        }

        /// <summary>
        /// Property names are lowercase so they match JSON keys of the same spelling when
        /// Newtonsoft.Json maps them; keyLevels is an array, while newsEvents is a single string.
        /// </summary>
        public class LLMResult
        {
            public string label { get; set; }
            public double confidence { get; set; }
            public string action { get; set; }
            public string explanation { get; set; }
            public string recommendation { get; set; }
            public string[] keyLevels { get; set; }
            public string newsEvents { get; set; }
            public string scalpBias { get; set; }
            public string trendBias { get; set; }
        }

        /// <summary>
        /// Mirrors one JSON object of an Ollama chat reply: a done flag plus a nested message with
        /// role and content.
        /// </summary>
        private class OllamaLine
        {
            public bool done { get; set; }
            public OllamaMessage message { get; set; }
        }

        private class OllamaMessage
        {
            public string role { get; set; }
            public string content { get; set; }
        }

        /// <summary>
        /// Represents information about a news event, including its date, time, name, impact, and extra details.
        /// Provides properties for converting the event time to UTC and local time, as well as determining if the event is high impact.
        /// </summary>
        public class NewsEvent
        {
            /// <summary>
            /// date and time are raw strings. EventTimeUtc joins them, reads them as UTC and
            /// parses them again on every read, so a malformed value throws FormatException when
            /// the property is read, not when it is deserialised.
            /// </summary>
            public string date { get; set; }
            public string time { get; set; }
            public string name { get; set; }
            public string impact { get; set; }
            public string extras { get; set; }

            /// <summary>
            /// Gets the date and time in UTC for the event.
            /// This property converts the string representation of the date and time in UTC to a DateTime object.
            /// </summary>
            public DateTime EventTimeUtc => DateTime.Parse($"{date} {time}", System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
            /// <summary>
            /// Parses datetime_utc, not date and time, so it can disagree with EventTimeUtc when
            /// the two sources differ; a null datetime_utc makes DateTime.Parse throw
            /// ArgumentNullException.
            /// </summary>
            public DateTime EventTimeLocal => DateTime.Parse(datetime_utc).ToLocalTime();
            public string? datetime_utc { get; set; }
            /// <summary>
            /// A null impact gives false through the null-conditional call; "High", "high" and
            /// "HIGH" all count as high impact.
            /// </summary>
            public bool IsHighImpact => impact?.Equals("high", StringComparison.OrdinalIgnoreCase) == true;

            /// <summary>
            /// Formats EventTimeUtc with the general short "g" pattern, so any parse failure in
            /// date or time also surfaces here.
            /// </summary>
            public string DisplayString => $"{EventTimeUtc:g} UTC: {name} - {impact}";
        }

        /// <summary>
        /// Represents financial news data including server information, events, and provider details.
        /// Includes properties for server date, time, timezone, events count, and provider attribution.
        /// </summary>
        public class FinancialNewsData
        {
            // Machine-readable API props
            public string server_date { get; set; }
            public string server_time_utc { get; set; }
            public string server_timezone { get; set; }
            public string provider { get; set; }
            public string provider_url { get; set; }
            /// <summary>
            /// count is read separately from the JSON, and nothing here ties it to events.Count.
            /// </summary>
            public List<NewsEvent> events { get; set; } // List of NewsEvent objects
            public int count { get; set; } // Number of events returned

            // Human-readable aliases (for optional internal use or presentation)
            [JsonIgnore] public DateTime FetchedAtUtc { get; set; }
            /// <summary>
            /// JsonIgnore keeps these members out of JSON reading and writing. FetchedAtUtc must
            /// therefore be set in code, and the parsed dates are recomputed from the raw strings
            /// on every access.
            /// </summary>
            [JsonIgnore] public DateTime ServerDate => DateTime.Parse(server_date);
            /// <summary>
            /// Joins the date and time strings without a zone marker, unlike
            /// NewsEvent.EventTimeUtc, so DateTime.Parse returns a value whose Kind is Unspecified
            /// even though the name says UTC.
            /// </summary>
            [JsonIgnore] public DateTime ServerTimeUtc => DateTime.Parse($"{server_date} {server_time_utc}");
            [JsonIgnore] public string ProviderAttribution => provider;
        }

        /// <summary>
        /// Marked Serializable for runtime serialization. Each set holds matching criteria as
        /// strings, the actions to take on a match (bar paint, alerts, buy/sell, marker) and two
        /// matching flags.
        /// </summary>
        [Serializable]
        private class AlgoBarsSet
        {
            public bool Enabled;
            public List<string> Criteria;
            public bool PaintBar;
            public string VoiceAlert;
            public string AudioAlert;
            public bool TakeTradeSELL;
            public bool TakeTradeBUY;
            public bool ChartMarker;
            public string SignalName;
            public bool ChartMarkerAboveBelow;
            /// <summary>
            /// Spelled out as the WPF brush because the file's SharpDX.Direct2D1 import makes a
            /// bare Brush mean the Direct2D brush used by GridRow and GridPanel.
            /// </summary>
            public System.Windows.Media.Brush ChartMarkerBrush;
            public bool AllSignalsMustHaveSameDirection;
            public bool ExactMatch;
        }

        /// <summary>
        /// Trades is a HashSet, so adding the same Trade twice keeps a single entry under Trade's
        /// equality rules.
        /// </summary>
        internal class BlockTrade
        {
            public float AutoFilterBlockSize;
            public int counted0;
            public int endbar;
            public sbyte lasttick;
            public float priceStart;
            public float PriceEnd;
            public DateTime startTime;
            public int startbar;
            public HashSet<Trade> Trades;
            public float volume;
        }

        /// <summary>
        /// Weights each label by the sum of its neighbours' keys, which are treated as 1/distance
        /// weights, so bigger keys count more.
        /// </summary>
        public class BordaCountVoting<T> : IVotingMethod<T>
        {
            /// <summary>
            /// Groups neighbours by label and sums their keys, then picks the label with the
            /// largest sum. Example: keys 0.5 "up", 0.3 "down", 0.4 "down" give up = 0.5 and down =
            /// 0.7, so "down" wins with winners at 0.4 and 0.3. An empty list makes the seedless
            /// Aggregate throw InvalidOperationException.
            /// </summary>
            public (string Direction, List<(T Record, float Confidence)> Winners)
                ComputeVote(
                    List<KeyValuePair<float, T>> nearestNeighbors,
                    Func<T, string> labelSelector)
            {
                // 2. Rank by label weight (Borda count)
                var uniqueLabels = nearestNeighbors
                    .GroupBy(n => labelSelector(n.Value))
                    .ToDictionary(g => g.Key, g => g.Sum(x => x.Key)); // 1/distance

                // 3. Find winning label
                var winningLabel = uniqueLabels.Aggregate(
                    (max, current) => current.Value > max.Value ? current : max).Key;

                // 4. Get top 3 samples for winning label
                var winners = nearestNeighbors.Where(n => labelSelector(n.Value) == winningLabel)
                    .OrderByDescending(n => n.Key) // sort by confidence
                    .Take(3)
                    .Select(n => (n.Value, n.Key))
                    .ToList();

                // Because Aggregate only replaces on a strictly greater sum, a tie goes to the
                // label whose first neighbour appears earliest in the list.
                return (winningLabel, winners);
            }
        }

        /// <summary>
        /// Equality covers all eight fields, so two keys match only when the index and every
        /// parameter are identical.
        /// </summary>
        private struct BothOutcomesCacheKey : IEquatable<BothOutcomesCacheKey>
        {
            public int Idx;
            public double Target;
            public double StopOverAtr;
            public int MaxMinutes;
            public int Resolution;
            public double Breakeven;
            public double TrailStop;
            public double TrailStopInterval;

            /// <summary>
            /// The doubles are compared with ==, so equality is exact; values that differ only by
            /// rounding give different keys.
            /// </summary>
            public bool Equals(BothOutcomesCacheKey other)
            {
                return Idx == other.Idx
                    && Target == other.Target
                    && StopOverAtr == other.StopOverAtr
                    && MaxMinutes == other.MaxMinutes
                    && Resolution == other.Resolution
                    && Breakeven == other.Breakeven
                    && TrailStop == other.TrailStop
                    && TrailStopInterval == other.TrailStopInterval;
            }
        }

        /// <summary>
        /// Uses a primary constructor, so results, minSamples and maxSamples are available to the
        /// field initializers below.
        /// </summary>
        public sealed class Calibrator(ADXResults results,
            int minSamples = 30, int maxSamples = 1000)
        {
            /// <summary>
            /// Both lists are read from results once, when the calibrator is constructed.
            /// </summary>
            private readonly List<double> predictions = results.DxPlus_adx_dm_plus;
            private readonly List<double> outcomes = results.DxMinus_adx_dm_minus;

            /// <summary>
            /// The defaults of 1 and 0 form the identity line y = x.
            /// </summary>
            public double Slope = 1, Intercept = 0;
            /// <summary>
            /// False by default; nothing in this declaration sets it.
            /// </summary>
            public bool IsReady;
            /// <summary>
            /// Take the constructor defaults of 30 and 1000, but as public fields they can be
            /// changed after construction.
            /// </summary>
            public int MinSamples = minSamples;
            public int MaxSamples = maxSamples;

        }

        /// <summary>
        /// alpha, epsilon, actionCount and rng are readonly, so they can only be set at
        /// construction. qTable and updateCounts share the int-keyed, array-valued shape that
        /// BanditStats.UpdatesPerState also uses.
        /// </summary>
        internal class ContextualBandit
        {
            private readonly double alpha;
            private readonly double epsilon;
            private readonly int actionCount;
            private readonly Random rng;
            private readonly Dictionary<int, double[]> qTable;
            private readonly Dictionary<int, int[]> updateCounts;

            /// <summary>
            /// Summary snapshot: counts of keys, actions and updates, the max, min and average of
            /// the stored values, and per-key update arrays.
            /// </summary>
            public class BanditStats
            {
                public int TotalStates;
                public int TotalActions;
                public int TotalUpdates;
                public double MaxQValue;
                public double MinQValue;
                public double AvgQValue;
                public Dictionary<int, int[]> UpdatesPerState;
            }
        }

        /// <summary>
        /// Both members are longs; lastUpdateTime sits next to the volume it belongs to.
        /// </summary>
        public struct DOMVolumeTuple
        {
            public long volume, lastUpdateTime;

        }

        /// <summary>
        /// emavalues and momovalues each carry two floats in one tuple; firstValue is a private
        /// flag beside the private constants.
        /// </summary>
        private class DeltaMomentum
        {
            public int Period;
            private float constant1;
            private float constant2;
            public (float, float) emavalues;
            private bool firstValue;
            public (float, float) momovalues;
        }

        /// <summary>
        /// Keeps two circular buffers and one shared index; the price buffer is longer than the
        /// velocity buffer.
        /// </summary>
        public class DigitalFilterTrend
        {
            private double[] priceBuffer;     // Circular buffer for price smoothing
            private double[] velocityBuffer;  // Circular buffer for velocity filtering
            private int index;                // Current buffer position

            public DigitalFilterTrend(int bufferSize = 8)
            {
                priceBuffer = new double[bufferSize];
                // The velocity buffer is four shorter than the price buffer, so the default of 8
                // gives 8 and 4. A bufferSize below 4 gives a negative length, and the allocation
                // throws OverflowException.
                velocityBuffer = new double[bufferSize-4];
                index = 0;
            }

            /// <summary>
            /// Stays 0 until something writes a prediction.
            /// </summary>
            public double Pred = 0;              // Predicted price (output)
        }

        /// <summary>
        /// Explicit values 0–6 keep each metric's integer stable when it is cast or stored as a
        /// number.
        /// </summary>
        public enum DistanceMetric
        {
            Euclidean = 0,
            Manhattan = 1,
            Minkowski = 2,
            Chebyshev = 3,
            Hassanat = 4,
            Lorentzian = 5,
            CosineSimilarity = 6
        }

        /// <summary>
        /// Every quantity is a scalar double, and Pred is the only public field.
        /// </summary>
        private class EKF
        {
            private double A;
            private double H;
            private double Q;
            private double R;
            private double P;
            private double x;
            public double Pred;
        }

        public class ExpertCollection {
            /// <summary>
            /// Initialised to an empty list, so experts is never null right after construction.
            /// </summary>
            public List<Experts> experts = new List<Experts>();
            private double lastClosePrice;
            public ExpertCollection(int samples = 18000) {
            }

            public ExpertCollection(string? expertsnameRoot,
                ExpertCollection? allExperts,
                pelmeRel? instance = null
            )
            {
            }

        }

        /// <summary>
        /// Groups three ScaleState values for fast, medium and slow scales with tuple-valued
        /// confidence and error figures.
        /// </summary>
        public struct ExtendedState
        {
            public ScaleState FastState;
            public ScaleState MediumState;
            public ScaleState SlowState;
            public (double, double) RegimeConfidence;
            public double ScaleAgreement;
            public (double, double, double) ErrorMetrics;
            public double VolatilityState;
        }

        /// <summary>
        /// Keeps per-bin sums, sums of squares and counts, which are enough to derive each bin's
        /// mean and variance, plus a 2-D table of class counts.
        /// </summary>
        public class FeatureHistogram
        {
            private float[] _bins;
            private float[] _binSums;
            private float[] _binSumsSq;
            private int[] _binCounts;
            private int _numBins;
            private int[,] _classCounts;
            private int _numClasses;
        }

        /// <summary>
        /// Keeps the raw values of one feature, by Index, next to its variance, skew, kurtosis and
        /// distinct-value figures.
        /// </summary>
        public class FeatureStats
        {
            public int Index;
            public List<double> Values;

            public double Variance;
            public double Skew;
            public double Kurt;
            public double Distinct;
            public IEnumerable<double> DistinctValues;
        }

        public class GaussianHiddenMarkovModel
        {
            private const double VarianceFloor = 1e-12;
            private const double Tiny = 1e-50;
            private const double PseudoCount = 1e-6;
            private const double MinVariance = 0.01;
            private const double VarianceRegularization = 0.1;
            private const double LogLikelihoodFloor = 1e-20;

            /// <summary>
            /// Queue of observations, one double[] each, with GHMM_queuesize stored beside it.
            /// means and variances are jagged arrays, while transitions is rectangular.
            /// </summary>
            public Queue<double[]> observationQueue;
            public int GHMM_queuesize;
            public int numStates;
            public int numFeatures;
            private double[] startProb;
            private double[,] transitions;
            public double[][] means;
            public double[][] variances;
            public bool IsTrained;
            private double[] normMeans;
            private double[] normStdDevs;
            private bool useNormalization;
        }

        /// <summary>
        /// Weighted voting using the actual confidence scores.
        /// </summary>
        public class GaussianWeightedVoting<T> : IVotingMethod<T>
        {
            /// <summary>
            /// Width of the Gaussian kernel; each key is divided by it before weighting.
            /// </summary>
            private readonly float sigma;

            public GaussianWeightedVoting(float sigma = 1f)
            {
                this.sigma = sigma;
            }

            /// <summary>
            /// Computes the vote using Gaussian weighted voting.
            /// </summary>
            /// <param name="nearestNeighbors"> Ordered neighbors array.</param>
            /// <param name="labelSelector"> A function to extract the label from the record.</param>
            /// <returns>
            /// A tuple containing the winning label and a list of winning records with their confidence scores.
            ///</returns>
            /// <remarks>
            /// This method uses a Gaussian weighted voting approach to determine the winning label.
            /// It first groups the neighbors by their labels, computes the weighted sum of distances using a Gaussian kernel, and identifies the label with the highest weighted sum.
            /// It then selects the top 3 neighbors with the winning label and returns them along with the confidence scores.
            /// </remarks>
            public (string Direction, List<(T Record, float Confidence)> Winners)
                ComputeVote(
                    List<KeyValuePair<float, T>> nearestNeighbors,
                    Func<T, string> labelSelector)
            {

                // 2. Group by label and compute weighted sum of distances using Gaussian kernel
                var uniqueLabels = nearestNeighbors
                    .GroupBy(n => labelSelector(n.Value))
                    .Select(g => new
                    {
                        Label = g.Key,
                        WeightedSum = g.Sum(x =>
                        {
                            // Weight is exp(-0.5·(d/σ)²), so with σ = 1 a distance of 0 adds 1.0
                            // and a distance of 1 adds about 0.607. Unlike Borda counting, the key
                            // is read here as a distance, so nearer neighbours weigh more.
                            var z = x.Key / this.sigma; // Normalized distance
                            return (float)Math.Exp(-0.5 * z * z);
                        })
                    })
                    .ToDictionary(x => x.Label, x => x.WeightedSum);

                // 3. Find winning label
                var winningLabel = uniqueLabels.Aggregate(
                    (max, current) => current.Value > max.Value ? current : max).Key;

                // 4. Get top 3 samples for winning label
                var winners = nearestNeighbors
                    .Where(n => labelSelector(n.Value) == winningLabel)
                    .Select(n => (n.Value, 1f / (n.Key + 1e-6f))) // small epsilon to avoid div-by-zero
                    .OrderByDescending(n => n.Item2) // sort by actual stored confidence
                    .Take(3)
                    .Select(n => (Record: n.Item1, Confidence: n.Item2))
                    .ToList();

                // Each winner's confidence is 1/(d + 1e-6), e.g. d = 0.5 gives about 2.0, so the
                // three closest same-label neighbours come first. Ties in the label sums go to the
                // earliest-seen label, and an empty list throws in Aggregate.
                return (winningLabel, winners);
            }
        }

        public enum GridRowType
        {
            Normal = 0,
            ValueBar = 1
        }

        /// <summary>
        /// Common contract for the voting strategies: the key paired with each record is its score
        /// or distance, labelSelector extracts the label, and the result gives the winning label
        /// plus its strongest records.
        /// </summary>
        public interface IVotingMethod<T>
        {
            (string Direction, List<(T Record, float Confidence)> Winners)
                ComputeVote(
                    List<KeyValuePair<float, T>> nearestNeighbors,
                    Func<T, string> labelSelector);
        }

        /// <summary>
        /// One price with separate up and down volumes, kept as floats.
        /// </summary>
        internal struct ImbalanceTriple
        {
            public float Price;
            public float UpVolume;
            public float DownVolume;
        }

        /// <summary>
        /// Orders items by a key taken from each item, with nulls sorted before everything else.
        /// </summary>
        internal sealed class KeyComparer<T, TKey> : IComparer<T>
        where TKey : IComparable<TKey>
        {
            private readonly Func<T, TKey> _selector;

            public KeyComparer(Func<T, TKey> selector)
            {
                _selector = selector;
            }

             /// <summary>
             /// Two nulls compare equal, a null x sorts first and a null y sorts last; only
             /// non-null items reach the selector, so it never receives null.
             /// </summary>
             public int Compare(T? x, T? y)
                {
                // Handle nulls: null < non-null
                if (ReferenceEquals(x, null) && ReferenceEquals(y, null)) return 0;
                if (ReferenceEquals(x, null)) return -1;
                if (ReferenceEquals(y, null)) return 1;

                // Extract keys and compare
                return _selector(x).CompareTo(_selector(y));
            }
        }

        /// <summary>
        /// Holds one bar's ensemble scorecard: signed confidences per model, agreement counts,
        /// per-model biases including short-term ones, move scores, and the raw model results.
        /// </summary>
        private class MLstatus
        {
            // scorecardz
            public float combinedSignedConfidence;
            public float normalizedConfidence;
            public float signedKnn;
            public float signedRf;
            public float signedRf2;
            public float signedRfC;
            public int agreeLong;
            public int agreeShort;
            public float agreeLongConfWeigthed;
            public float agreeShortConfWeigthed;
            public MarketBias shortlong;
            public MarketBias knnBias;
            public MarketBias rfBias;
            public MarketBias rf2Bias;
            public MarketBias rfCBias;
            public MarketBias ensBias;

            public MarketBias rfBiasS; // S: short term
            public MarketBias rf2BiasS;
            public MarketBias rfCBiasS;

            public float CombinedMoveNearScore;
            public float CombinedMoveFarScore;
            public float scoreLong;
            public float scoreShort;


            public int CurrentBar;
            public KnnClassifier<BarBaggage>.KNNResult<BarBaggage> knnmatches;
            public ForestRegressionResult predictionsRF;
            public ForestRegressionResult predictionsRF2;
            public ForestClassificationResult predictionsRFC;

            public ForestClassificationResult PredRegime;
            /// <summary>
            /// Nullable, so a bar with no regime assigned reads as null rather than as regime 0.
            /// </summary>
            public int? regime;



        }

        /// <summary>
        /// Majority voting method that computes the vote based on the most frequent label.
        /// </summary>
        /// <typeparam name="T">The type of the record being classified.</typeparam>
        public class MajorityVoting<T> : IVotingMethod<T>
        {
            /// <summary>
            /// Counts neighbours per label and picks the most frequent one. Example: labels up,
            /// down, down give down = 2, so "down" wins; a 2–2 tie goes to the label seen first,
            /// because only a strictly greater count replaces it.
            /// </summary>
            public (string Direction, List<(T Record, float Confidence)> Winners)
                ComputeVote(
                    List<KeyValuePair<float, T>> nearestNeighbors,
                    Func<T, string> labelSelector)
            {
                // 2. Majority vote
                var uniqueLabels = nearestNeighbors
                .GroupBy(n => labelSelector(n.Value))
                    .Select(g => new { Label = g.Key, Count = g.Count() });

                // 3. Find winning label
                var winningLabel = uniqueLabels.Aggregate(
                    (max, current) => current.Count > max.Count ? current : max).Label;

                // 4. Get top 3 samples for winning label
                var winners = nearestNeighbors.Where(n => labelSelector(n.Value) == winningLabel)
                    .OrderByDescending(n => n.Key) // already sorted, but explicit
                    .Take(3)
                    .Select(n => (n.Value, n.Key))
                    .ToList();

                // Winners are the up to three same-label neighbours with the largest keys, each
                // returned with its key as confidence; an empty list throws in Aggregate.
                return (winningLabel, winners);
            }
        }

        /// <summary>
        /// Values rise from SHORT = 0 through NEUTRAL = 1 to LONG = 2, so comparing the integer
        /// values orders biases from short to long.
        /// </summary>
        public enum MarketBias
        {
            SHORT = 0,
            NEUTRAL = 1,
            LONG = 2,
            // No bias to act on yet; outside the short-to-long order.
            Wait = 3
        }

        /// <summary>
        /// Chooses between the scalp and trend readings, matching LLMResult's scalpBias and
        /// trendBias fields.
        /// </summary>
        public enum MarketBiasMode
        {
            SCALP,
            TREND
        }
    }
}
