/*
 * Holds the state, settings and record types for a volume profile chart indicator, together with a
 * gauges overlay, a plot indicator and several standalone averages and oscillators. The nested
 * types of pelmeRel group market models, session and trade records, render helpers, menu wiring
 * and a licence record. Their static members, such as TimeUtil's bases and lock and the licensing
 * lock, are shared by every instance in the process. pelmeRelPlots reaches profile data through an
 * IProfileBarsAccessor, the interface pelmeRel implements, and publishes it on two plot slots.
 * Each small indicator exposes its outputs as Values slots, so the order in which plots are added
 * is the contract its callers read.
 */
#region Using declarations
using System;
using System.IO.Pipes;
using System.Net.Http;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Security;
using System.Security.Cryptography;
using System.Speech.Synthesis;
using System.Windows.Media;
using System.Xml.Serialization;
using System.Linq;
using System.Runtime.CompilerServices;
using NinjaTrader.Cbi;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.Data;

using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.SuperDom;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Plugins;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.AddOns;
using System.Collections.Concurrent;
using SharpDX;
using SharpDX.Direct2D1;
using Newtonsoft.Json;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
#endregion
namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class pelmeRel : Indicator, IProfileBarsAccessor
	{
		// ====================================================
		//  Neural Network Classifier for Trading Signals
		//  No external dependencies - pure C# implementation
		// ====================================================
		public class NeuralNetworkClassifier
		{
			// Network architecture
			private int[] layerSizes;
			/// <summary>
			/// numLayers is stored beside layerSizes rather than read from its length, so the two
			/// must be set together whenever the architecture changes.
			/// </summary>
			private int numLayers;
			/// <summary>
			/// weights and biases are jagged arrays, so each layer's rows can have their own length
			/// to match the sizes in layerSizes.
			/// </summary>
			private double[][][] weights;
			private double[][] biases;

			// Training parameters

			private double learningRate;
			private double l2Lambda;      // L2 regularization coefficient
			private double dropoutRate;   // Dropout probability (0.0 = no dropout, 0.3 = drop 30% of neurons)
			private double gradientClipMax; // Maximum gradient magnitude (prevents exploding gradients)
			/// <summary>
			/// Under the standard focal loss, a sample predicted at probability 0.9 has its log
			/// loss scaled by (1 − 0.9)^2 = 0.01, while one at 0.5 keeps 0.25 of it, so confident
			/// correct samples add little.
			/// </summary>
			private double focalGamma;      // Focal loss gamma (2.0 = focus on hard examples)
			private double focalAlpha;      // Focal loss alpha (0.25 = typical balance for imbalanced classes)
			private int patience;              // Early stopping patience
			private double minLearningRate;    // Minimum learning rate (floor)
			/// <summary>
			/// With a decay of 0.5, a learning rate of 0.01 drops to 0.005 after one plateau and to
			/// 0.0025 after the next, and it stops at minLearningRate.
			/// </summary>
			private double learningRateDecay;  // Decay factor on plateau
			// Class mapping
			private int[] classLabels;
			/// <summary>
			/// classToIndex and indexToClass are separate maps over the same labels, so an entry
			/// added to one without the other leaves lookups in the two directions out of step.
			/// </summary>
			private Dictionary<int, int> classToIndex;
			private Dictionary<int, int> indexToClass;
			// Random number generator
			private Random random;
			/// <summary>
			/// Holds the best validation loss seen so far and how many epochs have passed since it
			/// last improved, the two values that early stopping by patience compares against.
			/// </summary>
			private double bestValidationLoss;
			private int epochsWithoutImprovement;


			// Verbose logging control
			private bool verbose;
			private static Func<int, int> ClassIndexMapper;
			private static Func<KeyValuePair<int, double>, double> WeightSelector;
			/// <summary>
			/// Bundles one forward pass: per-layer activations, the dropout masks that were
			/// applied, and the final output, so the same masks stay available after the pass.
			/// </summary>
			private class ForwardPassResult
			{
				public double[][] activations;
				public bool[][] dropoutMasks;
				public double[] output;
			}
			/// <summary>
			/// log(1e-8) is about −18.42, so a probability floored at EPSILON caps a single
			/// log-loss term near 18.4.
			/// </summary>
			private const double EPSILON = 1e-8;  // Prevent division by zero in logarithms
		}
		#region Market Regime Feature Engine
		/// <summary>
		/// The values are the implicit 0 to 5 in declaration order, so inserting or reordering
		/// members changes what any stored integer means.
		/// </summary>
		public enum RegimeType
		{
			TrendUp,          // 0 - Strong upward trend
			TrendDown,        // 1 - Strong downward trend
			Chop,             // 2 - Choppy/ranging
			MeanReverting,    // 3 - Mean-reverting
			VolatileTrend,    // 4 - High volatility with trend
			NoEdge            // 5 - No regime established yet
		}
		/// <summary>
		/// Holds only smoothed state: return bias, volatility and trend quality, the previous
		/// return and range, and a count of bars processed.
		/// </summary>
		public class RegimeFeatureEngine
		{
			// Rolling averages (EMAs with alpha decay)
			private const double ReturnBiasFastAlpha = 0.5;
			private const double ReturnBiasSlowAlpha = 0.7;
			private const double VolatilityAlpha = 0.1;
			private const double TrendQualityAlpha = 0.2;
			// Internal state
			private double _returnBias;
			private double _volatilityState;
			private double _trendQuality;
			private double _prevReturn;
			private double _prevRange;
			private int _barsProcessed;
		}
		/// <summary>
		/// Keeps the current state together with how long it has lasted and the least duration set
		/// for it.
		/// </summary>
		public class StatePersistenceFilter
		{
			private int currentState;
			private int stateDuration;
			private int minStateDuration;
		}
		#endregion
		#region Enums
		/// <summary>
		/// Twenty shapes, with values 0 to 19 in declaration order.
		/// </summary>
		public enum ShapeType
		{
			TriangleUp,
			TriangleDown,
			TriangleUpfp,
			TriangleDownfp,
			TriangleLeft,
			TriangleRight,
			Star,
			Pentagon,
			Hexagon,
			ArrowUp,
			ArrowDown,
			ArrowLeft,
			ArrowRight,
			ArrowUp45,
			ArrowDown45,
			ArrowLeft45,
			ArrowRight45,
			Cross,
			Diamond,
			SmileyWithDollarEyes
		}
		/// <summary>
		/// Four directional states split by volume, plus Neutral as the last member at value 4.
		/// </summary>
		public enum MarketState
		{
			// Low Volume Market
			LowVol_Long,
			LowVol_Short,

			// High Volume Market
			HighVol_Long,
			HighVol_Short,

			// NEUTRAL state
			Neutral,

			// Before any state has been seen
			Unknown
		}
		public enum obtadorPBTextAlignment { Justify, Centre, EndOfBar };
		/// <summary>
		/// Eighteen signal kinds with values 0 to 17; Signal.type holds one of them, so adding
		/// members at the end leaves existing values unchanged.
		/// </summary>
		public enum signaltype
		{
			stackedImbalance, buysellOriginal, deltaDiv, abovebelowPOC, algobars, deltaDivAtHighLow, fadingdeltamomentum, risingdeltamomentum, deltaChange, highprobabilityDA, volumesequencing, absorption, multipleImbalance, portfolio, sweep, ensDA, trappedBuyers, trappedSellers
		}
		public enum obtadorPBCurrentSessionProfile
		{
			None, Right, Left
		}
		public enum ProfileShape { COMPRESSION, NORMAL_BALANCED, IMBALANCED_TREND, EXPANSION, DOUBLE_DISTRIBUTION, FADE_ZONE, UNKNOWN }
		/// <summary>
		/// Round is a static class that only scopes its nested enum, which is referenced as
		/// Round.Type.Up and so on.
		/// </summary>
		public static class Round
		{
			public enum Type
			{
				Nearest,
				Up,
				Down
			}
		}
		#endregion
		#region Weighted voting
		/// <summary>
		/// Implements IVotingMethod&lt;T&gt;; epsilon is readonly, so it is fixed once the instance
		/// is built.
		/// </summary>
		public class WeightedVoting<T> : IVotingMethod<T>
		{
			private readonly float epsilon;
			/// <summary>
			/// The global:: prefix resolves WeightedLabel from the global namespace instead of
			/// searching inside NinjaTrader.NinjaScript.Indicators first.
			/// </summary>
			private static Func<global::WeightedLabel<string, double, List<(T, float)>>, double> VotingScoreFunc;
			/// <summary>
			/// Turns a float-keyed pair into a (T, float) tuple, moving the item to the first
			/// position.
			/// </summary>
			private static Func<KeyValuePair<float, T>, (T, float)> VotingPairMapper;

			static WeightedVoting()
			{
				VotingScoreFunc = label => label.Weight;
				VotingPairMapper = pair => (pair.Value, pair.Key);
			}

			public WeightedVoting(float epsilon = 1e-6f)
			{
				this.epsilon = epsilon;
			}

			/// <summary>
			/// Reads each key as a distance and weights the neighbour by 1/(d + epsilon), so nearer
			/// neighbours count more. Example with epsilon 0: 0.5 "up", 1 "down", 2 "down" give up
			/// = 2 and down = 1.5, so "up" wins. Winners are the up to three nearest neighbours of
			/// the winning label, each with its weight as confidence. A tie goes to the label seen
			/// first, and an empty list throws in Aggregate like the other voting methods.
			/// </summary>
			public (string Direction, List<(T Record, float Confidence)> Winners)
				ComputeVote(
					List<KeyValuePair<float, T>> nearestNeighbors,
					Func<T, string> labelSelector)
			{
				var weightedLabels = nearestNeighbors
					.GroupBy(n => labelSelector(n.Value))
					.Select(g => new global::WeightedLabel<string, double, List<(T, float)>>(
						g.Key,
						g.Sum(n => 1.0 / (n.Key + epsilon)),
						g.Select(VotingPairMapper).ToList()));

				var winner = weightedLabels.Aggregate(
					(max, current) => VotingScoreFunc(current) > VotingScoreFunc(max) ? current : max);

				var winners = winner.Items
					.OrderBy(item => item.Item2)
					.Take(3)
					.Select(item => (Record: item.Item1, Confidence: 1f / (item.Item2 + epsilon)))
					.ToList();

				return (winner.Label, winners);
			}
		}
		#endregion
		#region Markov models, synthetic bars, text cache
		/// <summary>
		/// Accuracy tracker for the Markov predictions; pelmeRel keeps three of them (model, rfc,
		/// rf2) and calls no member.
		/// </summary>
		public class AccuracyMarkovModel { }

		public class MarkovState<TState> { }

		public class AdvancedMarkovModel<TState>
		{
			public class DirectionalProbabilities { }
		}

		/// <summary>
		/// Bars built from a finer series (1 and 60 minutes).
		/// </summary>
		private class synthBars { }

		/// <summary>
		/// Cache of laid-out text for rendering.
		/// </summary>
		private class TextCache { }

		/// <summary>
		/// The two directional-movement series a Calibrator reads as predictions and outcomes.
		/// </summary>
		public class ADXResults
		{
			public List<double> DxPlus_adx_dm_plus = new List<double>();
			public List<double> DxMinus_adx_dm_minus = new List<double>();
		}
		#endregion
		#region Menu configuration
		/// <summary>
		/// Describes one context-menu entry: header text pieces, the WPF MenuItem, a getter and
		/// setter for its bool state, and callbacks for click and visibility.
		/// </summary>
		private class MenuConfig
		{
			public string HeaderPrefix;
			public string HeaderSuffixOn;
			public string HeaderSuffixOff;
			public System.Windows.Controls.MenuItem MenuItem;
			public Func<bool> GetValue;
			public Action<bool> SetValue;
			public bool IsCheckable;
			public Action OnClick;
			public Func<bool> ShouldShow;
			public System.Windows.Controls.MenuItem ParentMenu;
			public bool UsePrefixLogic;
			/// <summary>
			/// RawOnClick receives the MenuConfig itself, so one handler body can serve many
			/// entries.
			/// </summary>
			internal Action<MenuConfig> RawOnClick;
			/// <summary>
			/// Keeping the RoutedEventHandler lets it be detached later, since removing a handler
			/// with -= only matches the same delegate instance.
			/// </summary>
			internal System.Windows.RoutedEventHandler EventHandler;
			private static Func<bool> DefaultGetValue;
		}
		#endregion
		#region Models
		#region Signal, VolumeZone, Trade, TandSitem, MktDepthTriple
		/// <summary>
		/// signal is an sbyte, so it holds values from −128 to 127; both bar and time locate the
		/// signal.
		/// </summary>
		internal class Signal
		{
			public int bar;
			public sbyte signal;
			public float strength;
			public signaltype type;
			public DateTime time;
		}
		/// <summary>
		/// touches and lasttouchbar record how often and when the zone was revisited after
		/// createdOnBar.
		/// </summary>
		internal class VolumeZone
		{
			public double endbar;
			public float volume;
			public DateTime created;
			public int createdOnBar;
			public int touches;
			public int lasttouchbar;
			public int buyorsellzone;
			public string tag;
		}
		/// <summary>
		/// ID is a uint, so it cannot go negative, and in unchecked arithmetic it wraps from
		/// 4,294,967,295 back to 0.
		/// </summary>
		internal class Trade
		{
			public uint ID;
			public double price;
			public sbyte lasttick;
			public DateTime Time;
			public double volume;
		}
		/// <summary>
		/// Because this is a struct, assigning or passing it copies all three longs, and a change
		/// made through a copy does not reach the original.
		/// </summary>
		public struct MktDepthTriple { public long BidSize, AskSize, depth; };

		internal class TandSitem
		{
			public int bar;
			public int mkt;
			public sbyte side;
			public int PerSecondCount;
			public int sweepTicks;
			public DateTime time;
			public float volume;
			public double price;
		}
		#endregion
		#region ProfilePoint, PriceBarKey, MetricsRecalc, ScaleState, MinMaxValues, barCords, obtadorVFIint
		// Structure to hold price key (no bar timestamp)
		private struct PriceBarKey
		{
			/// <summary>
			/// Both fields are readonly, so a key cannot change after it is built, and struct
			/// equality compares both price and bar index.
			/// </summary>
			public readonly double Price;
			public readonly int BarIndex;
		}
		/// <summary>
		/// DistSquared must be rewritten whenever Distance is set; for example, a Distance of 3
		/// needs a DistSquared of 9, or the cached value goes stale.
		/// </summary>
		private struct ProfilePoint
		{
			public float Price;
			public float Distance;
			public float Volume;
			public float DistSquared; // Cached Distance^2
		}
		#region MetricsRecalc
		// Structure for metrics recalculation
		internal struct MetricsRecalc
		{
			public double price;
			public double volume;

		}
		#endregion
		#region TimeUtil class
		internal static class TimeUtil
		{
			/// <summary>
			/// TimeSpan.TicksPerSecond is 10,000,000, so TickToMs is 0.0001 and 50,000 ticks
			/// convert to 5 ms.
			/// </summary>
			private static readonly double TickToMs = 1000.0 / TimeSpan.TicksPerSecond;
			/// <summary>
			/// _baseTicks and _baseStopwatchTimestamp form one pair of reference points. Being
			/// static, they are shared by every caller in the process, with _syncLock as the single
			/// shared guard.
			/// </summary>
			private static long _baseTicks;
			private static long _baseStopwatchTimestamp;
			private static readonly object _syncLock = new object();
		}
		#endregion
		#region Data Structures (Scale state, MinMax Values, barCords, obtadorVFIint)
		public struct ScaleState
		{
			/// <summary>
			/// The bracketed numbers give each field a slot from 0 to 6.
			/// </summary>
			public double Price;      // [0] Close
			public double PricePrior; // [1] Prior close
			public double Velocity;   // [2] Velocity
			public double Acceleration; // [3] Accel
			public MarketRegime Regime; // [4] Enum
			public double Confidence;   // [5] Confidence
			public double Volatility; // [6] Volatility
		}
		/// <summary>
		/// Seven regimes with values 0 to 6 in declaration order; ScaleState.Regime stores one of
		/// them.
		/// </summary>
		public enum MarketRegime { StrongTrendUp, StrongTrendDown, WeakTrendUp, WeakTrendDown, MeanReverting, HighVolatility, LowVolatility, UpperTrend, Unknown }
		internal class MinMaxValues
		{
			public float _MAXvolumeAtPrice;
			public float volumeAtPriceOutlierSD;
			public float deltaAtPriceOutlierSD;
			public float volumeAtPriceOutlierQuantile;
			public float deltaAtPriceOutlierQuantile;
		}
		public class getTradeFromPredictionsResult
		{
			public float Score_long;
			public float Score_short;
			public MarketBias overallBias;

			#region Scores and calibrated moves
			public float BiasScore;
			public float MoveScoreNear;
			public float MoveScoreFar;
			public float RegimeScore;

			public float RawSignedConfidence;
			public float NormalizedConfidence;

			public float signedKnnMoveCalibrated;
			public float signedRfMoveCalibrated;
			public float signedRf2MoveCalibrated;
			#endregion

			public bool IsTradableRegime;

		}
		internal class barCords
		{
			public float leftsideExtreeme;
			public float rightsideExtreeme;
			public float topExtreeme;
			public float bottomExtreeme;
			public float topTextSpacer;
			public float bottomTextSpacer;
			public float datablockY;
			public float datablockH;
			public float X;
			public bool IscenteredType;
		}
		/// <summary>
		/// Keeps three ring buffers, each with its own head and count. vcpBuf and volBuf also carry
		/// running sums while interBuf has none, so any change to the first two must keep their
		/// sums in step with their contents.
		/// </summary>
		internal class obtadorVFIint
		{
			public int VFIPeriod;
			public double Coef;
			public double VCoef;
			public double Scale;

			public double VFI;
			public double VFISmoothed;
			public double PrevVFI;
			public int BIAS;

			// Ring buffers
			private double[] vcpBuf;
			private int vcpHead;
			private int vcpCount;
			private double vcpSum;

			private double[] interBuf;
			private int interHead;
			private int interCount;

			private double[] volBuf;
			private int volHead;
			private int volCount;
			private double volSum;
			private double prevVolSMA;

			private double cachedVinter;

			// EMA cache
			private double emaConst1;
			private double emaConst2;
			private double emaPrev;
		}
		internal class sessionData
		{
			public DateTime sessionStartTime;
			public int startbar_rth;
			public float IBHigh;
			public float IBLow;
			public bool IBDone;
			/// <summary>
			/// float.MinValue is the most negative float and float.MaxValue the largest, so any
			/// finite price is above high and below low, and a running max or min takes the first
			/// price seen; the pivot fields start the same way.
			/// </summary>
			public float high = float.MinValue;
			public float low = float.MaxValue;
			public float close;
			public float open;
			public float gap;
			public float volume;
			public float poc;
			public float pocVolume;
			public int startbar_session;
			public float lastpivotHigh = float.MinValue;
			public float lastpivotLow = float.MaxValue;
			public (float _high, float _low, float valueAreaRepresentativePrice) va = (0, 0, 0); // VAL and VAH
			public double sessionvwap;
			private static Func<int, int> BarIndexMapper;
		}
		#endregion
		#endregion
		#endregion
		#region RVol
		internal class RVol
		{
			private readonly int bucketSizeMinutes;
			private readonly int maxBucketsPerDay;
			private readonly int lookbackDays;
			private readonly bool perBarMode;
			// Pre-allocated queue array to avoid resizing
			private readonly Queue<double>[] volumeHistoryPerBucket;
			private double currentDayBucketVolume;
			private double runningDayCumulativeVolume;
			/// <summary>
			/// -1 is not a valid array index, so currentBucket, lastBucket and currentDay at -1
			/// mark that no bucket or day has been seen yet.
			/// </summary>
			private int currentBucket = -1; // live
			private int lastBucket = -1;		// live
			private int currentDay = -1;
			private double CurrentRelativeVolume;
			private long GetRelativeVolume_last = -1;
		}
		#endregion
		#region Render Volume Zone
		// Cache NumberFormatter string results
		private static class NumberFormatter
		{
			/// <summary>
			/// Suffixes and Divisors line up by index and both have five entries; dividing
			/// 2,500,000 by Divisors[2] gives 2.5, which pairs with Suffixes[2], "M".
			/// </summary>
			private static readonly string[] Suffixes = { "", "K", "M", "B", "T" };
			private static readonly double[] Divisors = { 1, 1e3, 1e6, 1e9, 1e12 };
		}
		#endregion
		#region DrawProfile Helper Structs
		internal struct SupplyDemandScore
		{
			public float AboveScore;
			public float BelowScore;
		}
		#endregion
		#region Alert and notification class
		internal class alert
		{
			public DateTime ts;
			public int CurrentBar;
			public string text;
			public float price;
			public string source;
		}
		#region gui_notify
		/// <summary>
		/// last starts at 0, before any notification, and msg starts as an empty string rather than
		/// null.
		/// </summary>
		internal class gui_notify
		{
			private long last = 0; // FastTime stamp of last notification.
			public string msg = "";
		}
		#endregion
		#endregion

		#region Licensing
		private partial class licensing
		{
			public string MiD = "";
			public bool prodEn = false;
			public double prodExpiresIn;
			/// <summary>
			/// expiryTicks starts at long.MaxValue, above any DateTime tick count, so a comparison
			/// with the current time finds the expiry still ahead until a real value is stored.
			/// </summary>
			public long expiryTicks = long.MaxValue;
			private bool prodEn_livecheck = false;
			/// <summary>
			/// Concatenating with "" turns a null from ReadMachineID into an empty string, so
			/// machineID is never null.
			/// </summary>
			private string machineID = ReadMachineID() + "";
			private string productKey = "PRODUCT_KEY_PLACEHOLDER";
			private string productSKU = "nt8-adg";
			private string productVersion = string.Empty;
			public string status = "pending";
			private readonly Random random = new Random();
			/// <summary>
			/// lastLiveCheck starts at DateTime.MinValue, so the time elapsed since it is as large
			/// as possible before the first check.
			/// </summary>
			private DateTime lastLiveCheck = DateTime.MinValue;

			/// <summary>
			/// LockObj is static, so one lock serializes work across all instances.
			/// </summary>
			private static readonly object LockObj = new object();

			private static string _mk = string.Empty;
			private static string _pwd = null;
			private static byte[] _iv = null;

			/// <summary>
			/// This machine's id: the system machine-id file where there is one, else the machine
			/// name; null when neither can be read.
			/// </summary>
			private static string ReadMachineID()
			{
				try
				{
					const string machineIdFile = "/etc/machine-id";
					if (System.IO.File.Exists(machineIdFile))
						return System.IO.File.ReadAllText(machineIdFile).Trim();
					return Environment.MachineName;
				}
				catch (Exception)
				{
					return null;
				}
			}
		}
		#endregion

		#region Config tabs
		/// <summary>
		/// Holds the layout of the settings tabs: position and size values, the tabs by key, and
		/// each tab's drawn rectangle by key.
		/// </summary>
		public class config_tabs
		{
			public float verticalPos;
			public float width;
			public float opentabwidth;
			public float tabOpacity;
			public float opentabHeight;
			public Dictionary<string, config_tab> tabs;
			public Dictionary<string, SharpDX.RectangleF> configtabrectangles;

			#region config_tabs helpers - tab OO wrapper for each tab
			public class config_tab
			{
				public string tabName;
				public float H;
				public bool isActive;
				public bool hasNotification;
				/// <summary>
				/// The draw function receives the tab itself, so it can read that tab's options and
				/// height.
				/// </summary>
				public Action<config_tab> activetabDrawFunction;

				public List<config_options> configOptions;
				public class config_options
				{
					public string optionName;
					public string optionValue;
					/// <summary>
					/// optionValue is stored as a string whatever optionType says, so readers must
					/// convert it according to the type.
					/// </summary>
					public int optionType;
				}
			}
			#endregion
		}
		#endregion
	}
	#region Gauges overlay indicator
	/// <summary>
	/// Draws time-and-sales gauges over the chart with its own brushes, layout offsets, visibility
	/// flags and median-trade-size state.
	/// </summary>
	public class pelmeRelGauges : Indicator
	{
		bool FilterCheck = false;
		System.Windows.Point _pos;
		DateTime _gaugeTime;
		System.Windows.Point _sumPos;
		SharpDX.DirectWrite.TextFormat _texttextFormat;
		int _xPos;
		int _yPos;
		int _textH;
		/// <summary>
		/// Direct2D brushes belong to one render target, so these three must be rebuilt when the
		/// target changes; _brushesValid is the flag kept with them.
		/// </summary>
		SharpDX.Direct2D1.Brush _rectgreenBrush;
		SharpDX.Direct2D1.Brush _rectgreyBrush;
		SharpDX.Direct2D1.Brush _rectredBrush;
		SharpDX.RectangleF _TSrect;
		float[] _TSlistTickVol;     // For gauges
		int _Calc;                  // calc index
		double _TSmedSize;          // temporary for calculating the median trade size
		NinjaTrader.NinjaScript.AddOns.pelmeRelCommon.Gauges _TSgauge;
		bool _showGauges;
		DateTime _lastGaugeUpdate;
		bool _lineset = false;
		bool cloupdated;
		private System.Windows.Media.Brush _rectbluebrush;
		private System.Windows.Media.Brush _rectoutlinebrush;
		bool _tntfound;
		bool _showGaugesLastVal;
		bool _mouseHandlerAdded;
		bool _gaugesHidden;
		int _TSmedSizeHR;
		bool _tsReady;
		bool _domReady;
		float _gaugeScale;
		int _TSmedGoodBid;
		int _TSmedGoodAsk;
		bool _brushesValid;
		Stroke _gridStroke;


		#region Properties

		/// <summary>
		/// NinjaScriptProperty makes Enabled and Show as rectangles part of the indicator's
		/// parameter list, unlike the gauge options below them.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "Enabled", Order = 1, GroupName = "Parameters")]
		public bool TandSGaugeEnabled { get; set; }
		[NinjaScriptProperty]
		[Display(Name = "Show as rectangles", Order = 5, GroupName = "Gauges")]
		public bool TandSGaugeShowasrectangles { get; set; }
		/// <summary>
		/// A WPF Brush cannot be written to the saved XML, so it is ignored there and the hidden
		/// string property beside it is the value that gets stored.
		/// </summary>
		[XmlIgnore]
		[Display(Name = "Buys", Order = 200, GroupName = "Time and Sales")]
		public System.Windows.Media.Brush BrushBuys { get; set; }
		[Browsable(false)]
		public string BrushBuysSerialize { get; set; }

		[XmlIgnore]
		[Display(Name = "Sells", Order = 210, GroupName = "Time and Sales")]
		public System.Windows.Media.Brush BrushSells { get; set; }
		[Browsable(false)]
		public string BrushSellsSerialize { get; set; }

		[Display(Name = "Show Ticks", Description = "Shows the tick volume for the current T&S period.\nTime & Sales MUST be enabled for gauges to work", Order = 10, GroupName = "Gauges")]
		public bool TandSGaugeShowTicks { get; set; }
		[Display(Name = "Show Volume Delta", Description = "Shows the delta volume for the current T&S period.\nTime & Sales MUST be enabled for gauges to work", Order = 20, GroupName = "Gauges")]
		public bool TandSGaugeShowVolume { get; set; }
		[Display(Name = "Show Volume", Description = "Shows the volume for the current T&S period.\nTime & Sales MUST be enabled for gauges to work", Order = 22, GroupName = "Gauges")]
		public bool TandSGaugeShowVol { get; set; }
		[Display(Name = "Show OBV", Description = "Time & Sales MUST be enabled for gauges to work", Order = 25, GroupName = "Gauges")]
		public bool TandSGaugeShowOBV { get; set; }
		/// <summary>
		/// Range limits the editor to values from 0 through 100.
		/// </summary>
		[Display(Name = "Opacity", Order = 200, GroupName = "Gauges")]
		[Range(0, 100)]
		public int TandSGaugeOpacity { get; set; }
		[Display(Name = "Show value in guage", Order = 205, GroupName = "Gauges")]
		public bool TandSGaugeShowValue { get; set; }
		[Display(Name = "Show Vertical", Description = "Time & Sales MUST be enabled for gauges to work", Order = 200, GroupName = "Gauges")]
		public bool TandSGaugeShowVertical { get; set; }

		[Display(Name = "Guage Size", Description = "Time & Sales MUST be enabled for gauges to work", Order = 200, GroupName = "Gauges")]
		public float TandSGaugeSize { get; set; }
		[Display(Name = "Guage position adjust x", Description = "Shift the gauges up or down", Order = 600, GroupName = "Gauges")]
		public int TandSGaugePosadjX { get; set; }
		[Display(Name = "Guage position adjust y", Description = "Shift the gauges left or right", Order = 610, GroupName = "Gauges")]
		public int TandSGaugePosadjY { get; set; }
		[Display(Name = "Enable Show/Hide via mouse click", Description = "Single left-click on centre first dial will hide/show the gauges", Order = 3, GroupName = "Gauges")]
		public bool TandSGaugeEnableShowHide { get; set; }
		[Display(Name = "Grid / text Colour", Description = "Grid colour", Order = 6, GroupName = "Data grid")]
		public Stroke GridColour { get; set; }
		/// <summary>
		/// XmlIgnore keeps these three text fields out of the saved settings.
		/// </summary>
		[Display(Name = "Release date", Description = "", Order = 100, GroupName = "Licensing")]
		[XmlIgnore]
		public string ReleaseDate { get; set; }
		[Display(Name = "Licensing & support", Description = "", Order = 101, GroupName = "Licensing")]
		[XmlIgnore]
		public string LicensingandSupport { get; set; }
		[Display(Name = "Documentation", Description = "", Order = 102, GroupName = "Licensing")]
		[XmlIgnore]
		public string LicensingandSupportDocumentation { get; set; }
		#endregion
	}

	#endregion
	#region Plots indicator
	/// <summary>
	/// Reads profile values through an IProfileBarsAccessor, the interface pelmeRel implements, and
	/// plots them with an average on two slots.
	/// </summary>
	public class pelmeRelPlots : Indicator
	{
		IProfileBarsAccessor _pb;
		[Display(Name = "Plot Type", Order = 0, GroupName = "Settings")]
		public obtadorPBPlotType PlotType { get; set; }
		EMA emafast;
		obtadorPBPlotType lastgoodPlotType;
		string _lastContextKey;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name		= "pelmeRelPlots";
				PlotType	= obtadorPBPlotType.close;
				MALen		= 14;
				AddPlot(new Stroke(Brushes.DodgerBlue, 2), PlotStyle.Line, "Value");
				AddPlot(new Stroke(Brushes.Orange, 2), PlotStyle.Line, "Average");
			}
			else if (State == State.DataLoaded)
				emafast = EMA(obtadorPBPlotValue, MALen);
		}

		/// <summary>
		/// Reads this bar's value of PlotType through the accessor registered under contextKey;
		/// before one is registered the value reads 0.
		/// </summary>
		protected override void OnBarUpdate()
		{
			if (_pb == null || _lastContextKey != contextKey)
			{
				_pb = pelmeRelCommon.GetAccessor(contextKey);
				_lastContextKey = contextKey;
			}
			double value = _pb == null ? double.NaN : _pb.GetValue(PlotType, CurrentBar);
			if (!double.IsNaN(value))
			{
				lastgoodPlotType = PlotType;
				datacount++;
			}
			obtadorPBPlotValue[0]		= double.IsNaN(value) ? 0 : value;
			obtadorPBPlotValueAvg[0]	= emafast[0];
		}
		#region Properties
		/// <summary>
		/// Values[0] and Values[1] follow the order in which plots were added, so that order must
		/// stay value first and average second.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public Series<double> obtadorPBPlotValue
		{
			get { return Values[0]; }
		}

		[XmlIgnore]
		[Browsable(false)]
		public Series<double> obtadorPBPlotValueAvg
		{
			get { return Values[1]; }
		}
		#endregion
		#region Miscellaneous
		[Display(Name = "Release date", Description = "", Order = 100, GroupName = "Licensing")]
		[XmlIgnore]
		public string ReleaseDate { get; set; }
		[Display(Name = "Licensing & support", Description = "", Order = 101, GroupName = "Licensing")]
		[XmlIgnore]
		public string LicensingandSupport { get; set; }
		[Display(Name = "Documentation", Description = "", Order = 102, GroupName = "Licensing")]
		[XmlIgnore]
		public string LicensingandSupportDocumentation { get; set; }

		[Display(Name = "Context key", Description = "", Order = 500, GroupName = "Data")]
		public string contextKey { get; set; }
		/// <summary>
		/// The description calls MALen the length of the average, which is the second plotted slot;
		/// emafast is the EMA field kept beside it.
		/// </summary>
		[Display(Name = "Smooth", Description = "MA length", Order = 600, GroupName = "Data")]
		public int MALen { get; set; }
		int datacount;
		#endregion
	}

	#endregion

	#region ATR fast indicator
	/// <summary>
	/// Range keeps Period at 1 or more; _lastBar and _periodCounter sit beside the running _Atr
	/// value.
	/// </summary>
	public class obtadorATRfast : Indicator
	{
		double _Atr;
		int _periodCounter;
		int _lastBar;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name		= "obtadorATRfast";
				Period		= 14;
				AddPlot(new Stroke(Brushes.DarkCyan, 2), PlotStyle.Line, "ATR");
			}
			else if (State == State.DataLoaded)
				_lastBar = -1;
		}

		/// <summary>
		/// Running average of the true range: ((n − 1) × previous ATR + true range) / n, with n
		/// counting bars up to Period. E.g. Period 3, previous ATR 2, true range 5: (2 × 2 + 5) / 3 = 3.
		/// </summary>
		protected override void OnBarUpdate()
		{
			// The previous bar's ATR and the count are fixed on a bar's first call only.
			if (_lastBar != CurrentBar)
			{
				_lastBar		= CurrentBar;
				_periodCounter	= Math.Min(_periodCounter + 1, Period);
				_Atr			= CurrentBar == 0 ? 0 : Value[1];
			}
			double trueRange = CurrentBar == 0
				? High[0] - Low[0]
				: Math.Max(Math.Abs(Low[0] - Close[1]), Math.Max(High[0] - Low[0], Math.Abs(High[0] - Close[1])));
			Value[0] = ((_periodCounter - 1) * _Atr + trueRange) / _periodCounter;
		}

		#region Properties
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 0)]
		public int Period
		{ get; set; }
		#endregion
	}
	#endregion
	#region GMA Indicator
	/// <summary>
	/// Geometric Moving Average (GMA)
	/// </summary>
	public class GMA : Indicator
	{
		float _smoothingSum; // Store drift state, not total
		double sum; // Total sum of values
		int periodCount; // Number of values added
		/// <summary>
		/// queueCount is kept apart from _queue.Count, so the two must change together.
		/// </summary>
		Queue<double> _queue; // FIFO queue
		int queueCount;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name		= "GMA";
				Period		= 14;
				AddPlot(new Stroke(Brushes.Goldenrod, 2), PlotStyle.Line, "GMA");
			}
			else if (State == State.DataLoaded)
				_queue = new Queue<double>();
		}

		/// <summary>
		/// The geometric mean of the last Period inputs, kept as a running sum of logarithms: e.g.
		/// Period 2 over 4 and 16 gives exp((ln 4 + ln 16) / 2) = 8. Fewer inputs are averaged
		/// while the window fills.
		/// </summary>
		protected override void OnBarUpdate()
		{
			double logValue = Math.Log(Input[0]);
			_queue.Enqueue(logValue);
			sum += logValue;
			queueCount++;
			periodCount++;
			if (queueCount > Period)
			{
				sum -= _queue.Dequeue();
				queueCount--;
			}
			GmaValue[0] = Math.Exp(sum / queueCount);
		}
		#region Properties
		[Range(1, int.MaxValue)]
		[Display(Name = "Period", Order = 1, GroupName = "Parameters")]
		[NinjaScriptProperty]
		public int Period
		{ get; set; }
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> GmaValue
		{
			get { return Values[0]; }
		}
		#endregion
	}
	#endregion
	#region VMA Indicator
	/// <summary>
	/// Variable Moving Average (VMA) - Adaptive smoothing using volatility-based alpha adjustment
	/// </summary>
	public class VMA : Indicator
	{
		CMO cmo;
		double dAlphaFast;
		int dPrimePeriod;
		int dVolatilityPeriod;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name				= "VMA";
				Period				= 9;
				VolatilityPeriod	= 9;
				AddPlot(new Stroke(Brushes.Goldenrod, 2), PlotStyle.Line, "VMA");
			}
			else if (State == State.Configure)
			{
				dPrimePeriod		= Period;
				dVolatilityPeriod	= VolatilityPeriod;
				dAlphaFast			= 2.0 / (1 + dPrimePeriod);
				cmo					= CMO(Input, dVolatilityPeriod);
			}
		}

		/// <summary>
		/// An EMA whose alpha is scaled by |CMO| / 100: full speed when every move over the
		/// volatility period went one way, none when the moves cancel. E.g. alpha 0.5, CMO 100,
		/// input 12, previous 10: 0.5 × 12 + 0.5 × 10 = 11.
		/// </summary>
		protected override void OnBarUpdate()
		{
			if (CurrentBar == 0)
			{
				Value[0] = Input[0];
				return;
			}
			double volatility	= Math.Abs(cmo[0]) / 100;
			double alpha		= dAlphaFast * volatility;
			Value[0]			= alpha * Input[0] + (1 - alpha) * Value[1];
		}

		#region Properties
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 0)]
		public int Period
		{ get; set; }

		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "VolatilityPeriod", GroupName = "NinjaScriptParameters", Order = 1)]
		public int VolatilityPeriod
		{ get; set; }
		#endregion
	}
	#endregion
	#region HMA Indicator - Series based
	/// <summary>
	/// Hull Moving Average (HMA) - combines WMAs with sqrt(n) smoothing
	/// </summary>
	public class HMA : Indicator
	{
		/// <summary>
		/// Under the Hull construction, Period 16 uses a half length of 8 and a smoothing length of
		/// 4.
		/// </summary>
		Series<double> hma_series;
		WMA wma_half;
		WMA wma_sqrt;
		WMA wma_full;
		int lastBar;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name		= "HMA";
				Period		= 21;
				AddPlot(new Stroke(Brushes.Goldenrod, 2), PlotStyle.Line, "HMA");
			}
			else if (State == State.Configure)
			{
				hma_series		= new Series<double>(this);
				wma_half		= WMA(Input, Period / 2);
				wma_full	= WMA(Input, Period);
				wma_sqrt		= WMA(hma_series, (int)Math.Sqrt(Period));
			}
		}

		/// <summary>
		/// WMA over the square root of Period of (2 × WMA(Period / 2) − WMA(Period)); zero until the
		/// full WMA and then the smoothing window are filled.
		/// </summary>
		protected override void OnBarUpdate()
		{
			hma_series[0] = 2 * wma_half[0] - wma_full[0];
			int firstFullBar = Period - 1 + (int)Math.Sqrt(Period) - 1;
			Value[0] = CurrentBar < firstFullBar ? 0 : wma_sqrt[0];
		}

		#region Properties
		/// <summary>
		/// 2 is the least Period whose integer half is at least 1, and Range starts there.
		/// </summary>
		[NinjaScriptProperty]
		[Range(2, int.MaxValue)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 0)]
		public int Period
		{ get; set; }
		#endregion
	}
	#endregion
	#region CCI Indicator
	/// <summary>
	/// Commodity Channel Index (CCI) - Measures relationship between typical price and its SMA
	/// </summary>
	public class CCI : Indicator
	{
		/// <summary>
		/// Standard CCI divides typical price minus its SMA by 0.015 times the mean deviation: a
		/// typical price of 105, an SMA of 100 and a mean deviation of 2 give 5 / 0.03 ≈ 166.7.
		/// </summary>
		SMA sma;
		int lastBar;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name		= "CCI";
				Period		= 14;
				AddPlot(new Stroke(Brushes.Goldenrod, 2), PlotStyle.Line, "CCI");
			}
			else if (State == State.Configure)
				sma = SMA(Typical, Period);
		}

		protected override void OnBarUpdate()
		{
			if (CurrentBar < Period - 1)
			{
				Value[0] = 0;
				return;
			}
			double mean = sma[0];
			double meanDeviation = 0;
			for (int i = 0; i < Period; i++)
				meanDeviation += Math.Abs(Typical[i] - mean);
			meanDeviation /= Period;
			// A window of equal typical prices has no deviation and reads 0.
			Value[0] = meanDeviation == 0 ? 0 : (Typical[0] - mean) / (0.015 * meanDeviation);
		}

		#region Properties
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 0)]
		public int Period
		{ get; set; }
		#endregion
	}
	#endregion
	#region Bollinger

	/// <summary>
	/// Middle is slot 0, Upper slot 1 and Lower slot 2. With an SMA of 100, a standard deviation of
	/// 2 and NumStdDev of 2, the bands sit at 104 and 96.
	/// </summary>
	public class Bollinger : Indicator
	{
		// Private member variable for calculation optimization
		SMA sma;
		StdDev stdDev;
		double dValue;
		int dWeight;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name		= "Bollinger";
				IsOverlay	= true;
				NumStdDev	= 2;
				Period		= 14;
				AddPlot(new Stroke(Brushes.Goldenrod, 2), PlotStyle.Line, "Middle");
				AddPlot(new Stroke(Brushes.Goldenrod, 2), PlotStyle.Line, "Upper");
				AddPlot(new Stroke(Brushes.Goldenrod, 2), PlotStyle.Line, "Lower");
			}
			else if (State == State.Configure)
			{
				sma		= SMA(Input, Period);
				stdDev	= StdDev(Input, Period);
			}
		}

		protected override void OnBarUpdate()
		{
			double middle	= sma[0];
			double width	= NumStdDev * stdDev[0];
			Middle[0]		= middle;
			Upper[0]		= middle + width;
			Lower[0]		= middle - width;
		}
		#region Properties
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Lower
		{
			get { return Values[2]; }
		}

		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Middle
		{
			get { return Values[0]; }
		}

		/// <summary>
		/// NumStdDev may be 0, which puts both bands on the middle line.
		/// </summary>
		[NinjaScriptProperty]
		[Range(0, int.MaxValue)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "NumStdDev", GroupName = "NinjaScriptParameters", Order = 0)]
		public double NumStdDev
		{ get; set; }

		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 1)]
		public int Period
		{ get; set; }

		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Upper
		{
			get { return Values[1]; }
		}
		#endregion
	}

	#endregion
	#region RSI Indicator - Series based
	/// <summary>
	/// Relative Strength Index (RSI) - Momentum oscillator measuring gain/loss balance
	/// </summary>
	public class RSI : Indicator
	{
		/// <summary>
		/// In the standard RSI, an average gain of 2 and an average loss of 1 give RS = 2 and RSI =
		/// 100 − 100 / 3 ≈ 66.7.
		/// </summary>
		Series<double> gain;
		Series<double> loss;
		double prevClose;
		double prevAvgUp;
		double prevAvgDn;
		Series<double> dERImpl;
		SMA upSeries;
		SMA dnSeries;
		Series<double> rsiSeries;
		int gsCounter;
		int lastBar;
		double avgUp, avgDn;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name		= "RSI";
				Period		= 14;
				Smooth		= 3;
				AddPlot(new Stroke(Brushes.DodgerBlue, 2), PlotStyle.Line, "RSI");
				AddPlot(new Stroke(Brushes.Goldenrod, 2), PlotStyle.Line, "Avg");
			}
			else if (State == State.Configure)
			{
				gain		= new Series<double>(this);
				loss		= new Series<double>(this);
				upSeries	= SMA(gain, Period);
				dnSeries	= SMA(loss, Period);
				lastBar		= -1;
			}
		}

		/// <summary>
		/// Wilder's RSI: the first averages of gains and losses are simple averages over Period,
		/// then each bar adds 1/Period of the new move. 50 until bar Period; Avg is the simple
		/// average of the RSI over Smooth.
		/// </summary>
		protected override void OnBarUpdate()
		{
			if (CurrentBar == 0)
			{
				gain[0] = loss[0] = 0;
				Default[0] = 50;
				Avg[0] = SMA(Default, Smooth)[0];
				return;
			}
			// The previous bar's averages are kept on a bar's first call only.
			if (lastBar != CurrentBar)
			{
				prevAvgUp	= avgUp;
				prevAvgDn	= avgDn;
				lastBar		= CurrentBar;
			}
			double move	= Input[0] - Input[1];
			gain[0]		= Math.Max(move, 0);
			loss[0]		= Math.Max(-move, 0);
			if (CurrentBar < Period)
				Default[0] = 50;
			else
			{
				avgUp = CurrentBar == Period ? upSeries[0] : (prevAvgUp * (Period - 1) + gain[0]) / Period;
				avgDn = CurrentBar == Period ? dnSeries[0] : (prevAvgDn * (Period - 1) + loss[0]) / Period;
				Default[0] = avgDn == 0 ? (avgUp == 0 ? 50 : 100) : 100 - 100 / (1 + avgUp / avgDn);
			}
			Avg[0] = SMA(Default, Smooth)[0];
		}

		/// <summary>
		/// Avg is slot 1 and Default is slot 0, matching the order in which the plots were added.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Avg
		{
			get { return Values[1]; }
		}

		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Default
		{
			get { return Values[0]; }
		}

		[Display(ResourceType = typeof(Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 0)]
		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		public int Period
		{ get; set; }

		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Smooth", GroupName = "NinjaScriptParameters", Order = 1)]
		public int Smooth
		{ get; set; }
	}
	#endregion
}

/// <summary>
/// A label with its summed weight and the items that voted for it.
/// </summary>
public class WeightedLabel<TLabel, TWeight, TItems>
{
	public WeightedLabel(TLabel label, TWeight weight, TItems items)
	{
		Label = label;
		Weight = weight;
		Items = items;
	}

	public TLabel Label { get; }
	public TWeight Weight { get; }
	public TItems Items { get; }
}
