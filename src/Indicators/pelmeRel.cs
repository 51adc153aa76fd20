/*
 * Declares the state of the pelmeRel chart indicator: tuning constants, shared JSON and HTTP
 * helpers, per-bar series and rolling queues, model and classifier slots, depth and time-and-sales
 * tallies, WPF controls, and the Direct2D and DirectWrite resources used for drawing. Static
 * initializers, such as the queue sizes and JSON settings, run before any instance exists.
 * Instance field initializers then run in declaration order each time an indicator is constructed.
 * Static fields are shared by every instance in the process; all other fields belong to one
 * chart's indicator. Several collections are concurrent types, and two plain objects,
 * collectionSync and _newsLock, serve as lock targets.
 */
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Speech.Synthesis;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.Xml.Serialization;
using SharpDX;
using SharpDX.Direct2D1;
using SharpDX.DirectWrite;
using SharpDX.DXGI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MathNet.Numerics.Statistics;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.SuperDom;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.AddOns;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators;
using NinjaTrader.NinjaScript.Strategies;
using NinjaTrader.Core.FloatingPoint;
using MathNet.Numerics.LinearAlgebra.Double;
using System.Speech.Synthesis;
using MathNet.Numerics.Random;
using System.Windows.Controls.Primitives;
using NinjaTrader.NinjaScript.OptimizationFitnesses;

namespace NinjaTrader.NinjaScript.Indicators
{
    public partial class pelmeRel : Indicator, IProfileBarsAccessor
    {
        /// <summary>
        /// Static rather than const, so it can be switched at runtime, and one switch then affects
        /// every instance of the indicator in the process.
        /// </summary>
        private static bool DEBUG = false;
		
		
		
		
		
		/// <summary>
		/// Read once when the type initializes. Vector.IsHardwareAccelerated is true only when the
		/// JIT maps System.Numerics vectors to SIMD instructions, so it reflects the running
		/// machine and runtime, not a user setting.
		/// </summary>
		public static readonly bool UseSIMD = System.Numerics.Vector.IsHardwareAccelerated;
		
        private const long build_current = 20251009;
        /// <summary>
        /// ATRperiod (20) and AtrPeriod (50) differ only in letter case, and C# treats them as two
        /// separate constants, so check which one a change is meant to reach.
        /// </summary>
        private const int ATRperiod = 20;
		/// <summary>
		/// Two fixed positions, 0 and 1, so any array they index needs at least two entries.
		/// </summary>
		private const int ReturnFeatureIndex = 0;
		private const int VolFeatureIndex = 1;
		private const int AtrPeriod = 50;
		private const int VolumePeriod = 50;
        private const double VolatilityMult = 1.5;
        private const double VolumeMult = 1.5;
        /// <summary>
        /// A smoothing factor of 0.2 keeps 80% of the old value per step: old 10 and new sample 20
        /// give 0.8 × 10 + 0.2 × 20 = 12. Under the usual α = 2/(N+1) relation this matches a span
        /// of 9 samples.
        /// </summary>
        private const double volEmaAlpha = 0.2;
		
		/// <summary>
		/// The three levels are ordered ZExit 1.0 &lt; ZMid 1.3 &lt; ZEnter 2.0, which leaves a
		/// band of 1.0 between the entry and exit levels.
		/// </summary>
		private const double ZEnter = 2.0;
		private const double ZExit = 1.0;
		private const double ZMid = 1.3;
		private const int VolatilityPeriod = 50;
		
		private const int BarsAhead = 50; 

		private const string productName = "pelmeRel";
		/// <summary>
		/// A .NET custom format with two sections. The first covers positive values and zero, and
		/// the second covers negatives, with its minus sign written as a literal. So 12 prints
		/// "+12", -7 prints "-7" and 0 prints "+0".
		/// </summary>
		private const string DeltaFormat = "+0;-#";
		/// <summary>
		/// Consolas is a monospaced font shipped with Windows, so digits in numeric columns line up
		/// at equal widths.
		/// </summary>
		private const string DefaultFontName = "Consolas";

		/// <summary>
		/// Starting value for Maxeoc. Keeping it as a constant lets Maxeoc be put back to the same
		/// 0.5 it began with.
		/// </summary>
		private const float MaxeocresetValue = 0.5f;
		

		private const int RequestTimeout = 1000;
		private const int knnBarsToPredictOnStartup = 1000;
		private Jitbit.Utils.FastCache<int, object> cache;

		
		// add a static property to cache deserializer settings so we don’t allocate on each call:
        private const int BothCacheDebugEvery = 200;                        // set 0 to disable logs

		
		/// <summary>
		/// MissingMemberHandling.Ignore skips JSON properties that have no matching member instead
		/// of throwing. DateParseHandling.None leaves date-like strings as plain strings rather
		/// than turning them into DateTime values.
		/// </summary>
		private static readonly JsonSerializerSettings s_jsonSettings = new JsonSerializerSettings
		{
			MissingMemberHandling = MissingMemberHandling.Ignore,
			CheckAdditionalContent = false,                 // keeps it closer to JsonConvert.DeserializeObject defaults
			DateParseHandling       = DateParseHandling.None
		};

		/// <summary>
		/// Built once from s_jsonSettings when the type initializes, then reused for every call
		/// instead of creating a new serializer each time.
		/// </summary>
		private static readonly JsonSerializer s_jsonSerializer = JsonSerializer.Create(s_jsonSettings);

		#region Variables
		
		#region Series<T>		

        /// <summary>
        /// A Series&lt;float&gt; holds one value per bar of the primary series, indexed back from
        /// the current bar, where 0 is the newest. These four are float, so each value carries
        /// about 7 significant digits.
        /// </summary>
        private Series<float> HALow;
		private Series<float> HAHigh;
        private Series<float> HAOpen;
        private Series<float> HAClose;
		
		
		
		#endregion
		#region Private Variables
		
		private FixedMinHeap<BarObject> heap_TotalVolume;
		private TradingFilter TF1;
		private Ukf3s Ukf3s_cumulativedelta;
		private Ukf3s Ukf3s_price;
		private config_tabs configTabs;
		private string ABOUTtabdebugtext;
		private List<double> tabDDAdiagValues;
		private double lastRawValue;
		private double trainingInitialMSE;
		private bool trainingActiveLastFrame;
		private double traininglastProgress;
		private double lastProgress;
		private double _orLiveRenderTime;
		private VMA VMA1;
		private HMA Hma1;
		private gui_notify guiNotify;
		private CCI CCI1;
		private Bollinger Bollinger1;
		private obtadorATRfast ATR1;
		private obtadorATRfast ATR2;
		private RSI RSI1;
		private GMA GMA1;
		private GMA GMA2;
		private CorrectedKalmanFilter kf;
		private CorrectedKalmanFilter kffast;
		private double positionEstimate;
		private double positionEstimate2;
		private DonchianChannel DonchianChannel1;
		private obtadorVFIint VFI1;
		private obtadorTrendMagicint obtadorTM;
		private ExpertCollection expertCollection;
		private RVol rvol;
		/// <summary>
		/// Static readonly with no initializer, so only a static constructor can assign it. One
		/// HttpClient then serves every indicator instance in the process, which is the usual way
		/// to reuse its connection pool.
		/// </summary>
		private static readonly HttpClient client;
		
		
		
		private const float imbalanceThreshold   = 0.03f;
        private const float vwapSlopeThreshold   = 0.8f;
        private const float npdFadeThreshold     = 3f;
        private const float expansionThreshold   = 1.7f;

		// Tunables
		private const double ENSEMBLE_FAR_WEIGHT          = 0.30;  // max influence of Sobolev on ensemble
		private const double REGIME_BOOST                 = 0.25;  // strong nudge if Regime is Trend/Range
		private const double CONFIRMATION_WEIGHT          = 0.12;  // per-model confirmation push
		private const int    CONFIRMATION_REQUIRED        = 2;     // how many models confirming to call it "aligned"
		private const double MARKOV_NOW_WEIGHT            = 0.40;  // Markov “current state” confidence boost
		private const double MARKOV_H_WEIGHT              = 0.20;  // Markov “next state” confidence boost
		private const double PERSISTENCE_BOOST            = 0.15;  // extra boost when prior MarketBias repeats
		private const double FINAL_THRESHOLD              = 0.18;  // ensemble “deadzone” which can be changed dynamically 
		private const int    MIN_MARKOV_SAMPLES           = 25;    // ignore Markov if sample size is tiny/noisy
		private const double VOTE_WEIGHT                  = 0.55;  // each model’s vote contribution
		/// <summary>
		/// A class-scope constant named alpha. Inside any method that declares a local or parameter
		/// called alpha, the name refers to that local instead.
		/// </summary>
		private const double alpha                        = 0.4;
		
		//SYNTHBARS
		private synthBars synthBars1m;
		private synthBars synthBars60m;

		private const string NewsCacheFileName = "pelmeRel_news.json";
		private const int NewsCacheValidityHours = 24;
		private const string GatewayGetNewsEndpoint = "https://gateway.example/licensing/gw/";

        // --- Cache hit/miss counters ---
        private static int BothCacheHits;
        /// <summary>
        /// Static, so the hit, miss and debug counts gather across every instance and chart in the
        /// process rather than per indicator.
        /// </summary>
        private static int BothCacheMisses;
        private static int BothCacheDebugCounter;

		#region MarketContext

		/// <summary>
		/// Unlike the fields below it, this one has no initializer. OverallBias therefore starts as
		/// the enum's zero value, which is whichever MarketBias member equals 0 and need not be
		/// Neutral.
		/// </summary>
		private MarketBias OverallBias;
		private MarketBias rfBias = MarketBias.NEUTRAL;
		private MarketBias rf2Bias = MarketBias.NEUTRAL;
		private MarketBias rfCBias = MarketBias.NEUTRAL;
		private MarketBias rfClBias = MarketBias.NEUTRAL;
		private MarketBias rfCsBias = MarketBias.NEUTRAL;
		private MarketBias knnBias = MarketBias.NEUTRAL;
		private MarketBias ensBias = MarketBias.NEUTRAL;
		private MarketBias hcBias = MarketBias.NEUTRAL;
		private MarketBias ensBiasLast = MarketBias.NEUTRAL;
		/// <summary>
		/// Starts at Wait rather than Neutral; it is the only bias field here with that starting
		/// value.
		/// </summary>
		private MarketBias mostLikely = MarketBias.Wait;

		/// <summary>
		/// All four MarketState trackers start at Unknown and the run length starts at 0, so a
		/// fresh instance has no state history.
		/// </summary>
		private MarketState likelyNext = MarketState.Unknown;
		private MarketState currentState = MarketState.Unknown;
		private MarketState lastStateSeen = MarketState.Unknown;
		private MarketState lastStateSeenLT = MarketState.Unknown;
		private int currentStateRunLength = 0;

		// Signal smoothing state
		double rfCBiasSmooth = 0.0;
		double rf2BiasSmooth = 0.0;
		double rfBiasSmooth  = 0.0;
		
		
		// -------- Global / singletons --------
		private MLstatus mlstatus_global;

		// -------- Instance state and singletons --------
		public StatePersistenceFilter GHMMStatePersistenceFilter;
		private GaussianHiddenMarkovModel GHMM;


		private double GHMM_meanInput = 0.0;

		// Retraining cadence
		static int GHMM_traininterval = 100;
		/// <summary>
		/// GHMM_traininterval is static, so its value of 100 is shared by every instance, while
		/// this counter is kept separately for each instance.
		/// </summary>
		int GHMM_trainintervalCounter = 0;

		// State labeling for UI
		string GHMM_statelabel = string.Empty;
		int GHMM_laststateAsBIAS = 5;
		
		int GHMM_state;
		/// <summary>
		/// GHMM_stateProbs and GHMM_statelabels have no initializer and stay null until assigned;
		/// GHMM_state starts at 0.
		/// </summary>
		double[] GHMM_stateProbs;
		Dictionary<int, string> GHMM_statelabels;

		private RegimeFeatureEngine _featureEngine;
		
		
		private MarkovState<MarketState> markovState;
		private AdvancedMarkovModel<MarketState> markovStateAdv;//Extension Contextual Markov Model (Advanced Markov)
		private AdvancedMarkovModel<MarketState>.DirectionalProbabilities markovStateAdvprobs;//Extension Contextual Markov Model (Advanced Markov)
		
		/// <summary>
		/// Readonly with no initializer, so only a constructor can assign it, and the reference
		/// cannot change after construction.
		/// </summary>
		private readonly MersenneTwister random;
		
		/// <summary>
		/// √12/12 equals 1/√12 ≈ 0.2887. As a fraction of 12 features it gives √12 ≈ 3.46, the
		/// usual square-root rule for how many features to try per split. The C and R ratios below
		/// use the same value.
		/// </summary>
		static float ml_featureSampleRatio = (float)(Math.Sqrt(12) / 12.0);
		/// <summary>
		/// These hyperparameters are static and not readonly, so every indicator instance shares
		/// them, and a change made through one instance is seen by all.
		/// </summary>
		static int ml_maxDepth             = 18;
		static int ml_minSamplesSplit      = 3;
		static int ml_maxSplits            = 50;
		static int ml_minSamplesLeaf       = 5;
		static float ml_featureSampleRatioC = (float)(Math.Sqrt(12) / 12.0);
		static float ml_featureSampleRatioR = (float)(Math.Sqrt(12) / 12.0);
		

		//State
		double MarkovoutcomeProb;
		double MarkovStateoutcomeProb;

		
		double ATRema = 4;
		double VolumeEMA = 4;
		double LastVolume;
		
		double volZ_ema;
		
		/// <summary>
		/// Two int counters declared on one line, both starting at 0.
		/// </summary>
		int hiVolCounter = 0, loVolCounter = 0;
		bool CurrentHighVolume;
		
		
		
		double LastAbsMove;
		double VolatilityEMA;
		double highVolATREMA;
		bool CurrentHighVolatility;
		
		/// <summary>
		/// Three separate AccuracyMarkovModel objects are created with each indicator instance, so
		/// each keeps its own tallies rather than sharing one.
		/// </summary>
		AccuracyMarkovModel markov   = new AccuracyMarkovModel();
		AccuracyMarkovModel markovrfc   = new AccuracyMarkovModel();
		AccuracyMarkovModel markovrf2   = new AccuracyMarkovModel();
		// -------- Model hyperparameters --------
		static int ml_numTrees = 25;

		// Mostly categorical inputs (rfC)
		static HashSet<int> CategoricalFeatures = new HashSet<int>();
		

		// -------- Instance models (per-indicator) --------
		private SimpleRandomForest rf;
		#endregion
		#region Random Forests
		private SimpleRandomForest rf2;	
		private SimpleRandomForest rfC;
		// low quintile forest
        private SimpleRandomForest RandomForestSlot0;
        private SimpleRandomForest RandomForestSlot1;
        // high quintile forest
        private SimpleRandomForest RandomForestSlot2;
        private SimpleRandomForest RandomForestSlot3;
		// low decile forest
        private SimpleRandomForest RandomForestSlot4;
		private SimpleRandomForest RandomForestSlot5;
		// high decile forest
		private SimpleRandomForest RandomForestSlot6;
        private SimpleRandomForest RandomForestSlot7;
		#endregion
		private ForestModels	forestModels;
		private NeuralNetworkClassifier nn;
		private barCords _barCords;
		

		private NinjaTrader.NinjaScript.AddOns.pelmeRelCommon.Gauges profileGauges;
		
		/// <summary>
		/// Direct2D brushes are device-dependent resources bound to the render target that created
		/// them. When the target is replaced they must be disposed and rebuilt, and they hold
		/// native memory until disposed.
		/// </summary>
		SharpDX.Direct2D1.Brush DXBrush_GridColour_Brt;
		SharpDX.Direct2D1.Brush DXBrush_GridColourNegative_Brt;
		SharpDX.Direct2D1.Brush DXBrush_GridColourPositive_Brt;
		SharpDX.Direct2D1.Brush DXBrush_VolumeColour_Brt;
		SharpDX.Direct2D1.Brush DXBrush_customDXBrushPOT_Brt;
		
		/// <summary>
		/// Bitmap render targets and bitmaps are device-dependent Direct2D resources too, tied to
		/// the device of the target that made them.
		/// </summary>
		private SharpDX.Direct2D1.BitmapRenderTarget bitmapRenderTarget;
		private Bitmap cachedBitmap;
		/// <summary>
		/// Starts true so the cache counts as out of date before anything has been drawn into
		/// cachedBitmap; cacheBuildInProgress starts false.
		/// </summary>
		private bool cacheNeedsUpdate = true;
		private bool cacheBuildInProgress = false;
		/// <summary>
		/// Two long counters starting at 0. A 64-bit count does not overflow in practice, even at
		/// thousands of increments per second.
		/// </summary>
		private long _cacheFromCacheCounter;
		private long _cacheRenderCounter;
		private TextCache _textCache;
	
		
		private NinjaTrader.Gui.Chart.ChartScale chartScale;
		
		System.Windows.Point mousePosition;
		bool MouseIsInPanel;
		System.Windows.Point clickPoint = new System.Windows.Point();
		/// <summary>
		/// The default for double is 0.0 and for DateTime is DateTime.MinValue, so both converted
		/// values start there until they are set.
		/// </summary>
		double convertedPrice = default;
		DateTime convertedTime = default;
		int convertedBar;
		BarObject LastMouseBar;
		double TTneedsRenderingLastclickPointX;
		
		/// <summary>
		/// Both block sizes start at 2.
		/// </summary>
		float AutoFilterBlockSize = 2;
		float DisplayFilterBlockSize = 2;
		
		/// <summary>
		/// PerformanceCounter reads Windows performance data and is IDisposable. A rate counter
		/// such as processor time returns 0 on its first NextValue call, because it needs two
		/// samples.
		/// </summary>
		PerformanceCounter cpuCounter;
		long cpuClastRun;
		long lowPrioritylastRun;
		private float _systemcpuUsage;
		private long _systemmemUsage;
		double VMBlock = 0;
		float Maxeoc = MaxeocresetValue;

		bool IsFirstCSVLine = true;
        bool reset_ORCache; // an override switch to prevent InBarUpdateOutlierVolumes from running during a PD switch (OR and PD combo to stop crashes)

		/// <summary>
		/// Keys are double prices matched by exact equality, so a price must be produced the same
		/// way each time to find its entry: 4500.25 and 4500.2500000001 are two different keys.
		/// Both maps are plain Dictionary objects, which do no locking of their own.
		/// </summary>
		Dictionary<double, MktDepthTriple> askPriceDepthMap = new Dictionary<double, MktDepthTriple>();
		Dictionary<double, MktDepthTriple> bidPriceDepthMap = new Dictionary<double, MktDepthTriple>();
		/// <summary>
		/// Readonly guarantees that every lock statement using this field sees the same object for
		/// the life of the instance.
		/// </summary>
		private readonly object collectionSync = new object();  // do not remove protection needed for icollection

		SimpleFont title;
		
		// Sound alert throttling
		long AlertOnDeltaChangeMinTimeLast = 0;
		
		// footprint algo trade states
		double FCBlockCountBuySide 	= 0;
		double FCBlockCountSellSide = 0;
		
		// Performance Throttle Code
        bool PerformanceDropStaleDataACTIVE = false; // only event where we can control the data feed
        bool PerformanceWarnStaleDataACTIVE = false; // used to warn of stale data on bars not ticks
        /// <summary>
        /// The data-lag figures are two doubles and two longs, all starting at 0.
        /// </summary>
        double PerformanceLastDataLag = 0;
        double PerformanceLastDataLagAvg = 0;
        long PerformanceLastDataLagCheck = 0;
        long PerformanceLastDataLagCount = 0;
		
		int CacheLastPOTbar;
        bool PlaybackMode;

		
		double VARecalcCounter = 0;
		double VARecalcCounter_Session = 0;
		/// <summary>
		/// Starts true.
		/// </summary>
		bool DoOnce = true;
		int PercentileCacheBar;
		/// <summary>
		/// Has no initializer and stays null until an array is assigned.
		/// </summary>
		BarObject[] PercentileCache;
		RegressionChannelResult sessionchannel;
		
		/// <summary>
		/// These sizes are static and mutable. The queue initializers below pass them by value when
		/// each instance is built, so a later change leaves existing queues at the length they were
		/// given, and only new instances pick up the new value.
		/// </summary>
		private static int _FixedLenthQueueSize = 150;
		private static int _FixedLenthQueueShortSize = 30;
		
		FixedLengthQueue<int> TandSPerSecondCounts 				= new FixedLengthQueue<int>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble DataLagQueue			= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		
		double _dataLagMinCache;
		double _dataLagMaxCache;
		double _dataLagAvgCache;
		long _dataLagStatsNextUpdate;  // tick-based cooldown (100ms from OBU1_100ms)

		// Both of these are identical queues but of "SOMEBARS" different to the original code
		FixedLengthQueue<float> EndOfBar_BuyVolumes 				= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_Bollinger					= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_SellVolumes 				= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_HAclean					= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_HAbody						= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_TF1fasttouch			 	= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_TF1fastX				 	= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_VFIX					 	= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_TF1mediumtouch			 	= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_TF1mediumX				 	= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_TF1slowtouch			 	= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_TF1breakout			 	= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		
		FixedLengthQueue<float> EndOfBar_VFI 				 		= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		
		
		FixedLengthQueue<float> EndOfBar_Hooker					 	= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		
		
		FixedLengthQueue<float> EndOfBar_rfRR						= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		
		
		FixedLengthQueue<float> EndOfBar_dvpQueue 			 		= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_bvpQueue 					= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_TotalVolumeQueue 			= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		FixedLengthQueue<float> EndOfBar_POCVol 					= new FixedLengthQueue<float>(_FixedLenthQueueSize);	// this is a queuest length as it is iniialised when used
		
		
		/// <summary>
		/// Double queues keep about 15 to 16 significant digits, where float queues keep about 7.
		/// This matters for large totals: a float cannot hold 16,777,217 exactly.
		/// </summary>
		FixedLengthQueueDouble EndOfBar_TotalVolumeBIGQueue 		= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		
		FixedLengthQueueDouble EndOfBar_ATR 						= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_VWAPQueue 						= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_SessionVWAPQueue 				= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_VWAPfastQueue 					= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_VwapAvgDistanceQueue 			= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_PriceRangeQueue 				= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_PriceChangeQueue 				= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_Lows							= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_Highs							= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_VWAPshortQueue 					= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		
		FixedLengthQueueDouble EndOfBar_DeltaQueue 						= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_CumDeltaQueue 					= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_DeltaLongQueue 					= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_ImbalanceStrengthQueue 			= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_EOCQueue						= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_EOCUnsignedLongQueue			= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_EOCFarQueue						= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_VWSDQueue						= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_CloseAboveVwapQueue				= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_VWSDsessionQueue				= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_ClosingPricesQueue				= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		
		FixedLengthQueueDouble EndOfBar_ADX1Queue 						= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_ClosingPricesLongQueue			= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_DistancefromMeanQueue			= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_RangeQueue						= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
				
		FixedLengthQueueDouble EndOfBar_CombinedConfidenceQueue			= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_RegimeScoreQueue				= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_CombinedConfWeigthedQueue		= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_CombinedTotalConfWeigthedQueue	= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		
		/// <summary>
		/// The only queue here sized with _FixedLenthQueueShortSize, so it holds 30 entries while
		/// its long partner below holds 150.
		/// </summary>
		FixedLengthQueueDouble EndOfBar_ScoreShortQueue					= new FixedLengthQueueDouble(_FixedLenthQueueShortSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble EndOfBar_ScoreLongQueue					= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
						
		FixedLengthQueueDouble IntraBar_DeltasPerStep 			 		= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueueDouble IntraBar_VolumesPerStep 			 		= new FixedLengthQueueDouble(_FixedLenthQueueSize);		// this is a queuest length as it is iniialised when used
		FixedLengthQueue<ProfileShape> EndOfBar_Profileshape = new FixedLengthQueue<ProfileShape>(_FixedLenthQueueSize); // this is a queuest length as it is iniialised when used






		/// <summary>
		/// Fixed at 50 slots, and tapeBuffer_idx starts at 0. Any index used with the array must
		/// stay within 0 to 49, or the access throws IndexOutOfRangeException.
		/// </summary>
		float[] tapeBuffer = new float[50];
        int tapeBuffer_idx = 0;
		
		bool prodEn = false;

		// Cache fields for performance
		long _vTicks;
		int _vHash;

		string MiD = "MACHINE_ID_PLACEHOLDER";

		// PR and VR state
		double MB_LastVolume;
		double di_PRThisBar;
		double vol_PRThisBar;

		/// <summary>
		/// A SpeechSynthesizer is created with every indicator instance. It is IDisposable and
		/// holds native speech resources until disposed.
		/// </summary>
		SpeechSynthesizer _speaker = new SpeechSynthesizer();
		bool _isCryptoInstrument = false; // Optimization: Cache instrument type check
		
		
		/// <summary>
		/// WPF controls belong to the dispatcher thread that created them. Reading or changing them
		/// from a data thread throws InvalidOperationException unless the call is marshalled
		/// through the Dispatcher.
		/// </summary>
		private Grid myGrid;
		private Button menuButton;
		private Button myBUYONOFFButton;
		private Button mySELLONOFFButton;
		private Button myATONOFFButton;

		private Button myLButton;
		private Button mySButton;
		private Button myDPButton;
		private Button myDNButton;
		private Button myBothButton;
		private Button myiUPButton;
		private Button myTRButton;
		private Button myiDNButton;
		private StackPanel stackPanel;
		private TextBox notesTextBox;



		private Grid notesGrid;
	
		/// <summary>
		/// Starting values: the buy, sell and master auto-trade switches are off; longs, divergence
		/// trades in both directions and imbalance trades in both directions are on; shorts,
		/// require-both and trend mode are off.
		/// </summary>
		private bool Input_AutoTradeBuy_OnOff = false;
        private bool Input_AutoTradeSell_OnOff = false;
		private bool Input_AutoTrade_OnOff = false;
		private bool Input_AutoTradeTakeLongs_OnOff = true;		// take long signals
		private bool Input_AutoTradeTakeShorts_OnOff = false;		//take short signals
		private bool Input_AutoTradeTakeDivLong_OnOff = true;		//take divergence longs
		private bool Input_AutoTradeTakeDivShort_OnOff = true;		//take divergence shorts
		private bool Input_AutoTradeRequireBoth_OnOff = false;		//require divergence and high volume
		private bool Input_AutoTradeTakeImbalanceLong_OnOff = true;		//require imbalance for longs
		private bool Input_AutoTradeTakeImbalanceShort_OnOff = true;		//require imbalance for shorts
		private bool Input_AutoTradeTrendMode_OnOff = false;		//trend takes priority within 1 SD of mean
		
		
		
		SharpDX.RectangleF rectangleF;

		/// <summary>
		/// ConcurrentQueue is a first-in first-out queue that several threads can enqueue to and
		/// dequeue from without an outside lock.
		/// </summary>
		ConcurrentQueue<TandSitem> TandSitems = new ConcurrentQueue<TandSitem>();
		/// <summary>
		/// Uniqueness in a HashSet comes from Trade's Equals and GetHashCode. If Trade keeps the
		/// object defaults, two Trade objects with equal contents are both stored.
		/// </summary>
		HashSet<Trade> Trades = new HashSet<Trade>(); // Trades object list of completed trades
		int _tandsItemCount;
		
		// Strategy-compatible arrays
		int[] Alertbar = new int[50];


		List<Signal> allSignals = new List<Signal>();

		/// <summary>
		/// Each sbyte flag is one signed byte, with a range of -128 to 127.
		/// </summary>
		sbyte IsDeltaDivergenceBar = 0;
		sbyte IsHighVolumeBar  = 0;
		sbyte IsHighDeltaBar = 0;
		


		SimpleFont myFont;
		long lastOnrenderPaint;
		
		/// <summary>
		/// System.Media.SoundPlayer plays WAV audio; each field is null until a player is created.
		/// </summary>
		System.Media.SoundPlayer soundPlayerAlertOnDeltaChagneUpTick;
		System.Media.SoundPlayer soundPlayerAlertOnDeltaChagneDnTick;
		double AlertDeltaLast = 0;
		float fontsizeLast;
		int lastAlgoBar = 0;
		
		BlockTrade CurrentBlock;
		BlockTrade LastBlock;
		List<BlockTrade> BlockTradesList = new List<BlockTrade>();
		
		/// <summary>
		/// Readonly and fixed at 1 for the life of the instance.
		/// </summary>
		private readonly long mindepth = 1;
		
		double DiagRenderCounter = 0;
		double DiagRenderTotal = 0;
		double DiagRenderDGTotal = 0;
		double DiagRenderDS0Total = 0;
		double DiagRenderDS1Total = 0;
		double DiagRenderOMDTotal = 0;

		/// <summary>
		/// tickLow starts at Double.MaxValue and tickHigh at 0, the usual seeds for a running
		/// minimum and maximum: Math.Min of the seed and any price, say 4500.25, returns that
		/// price. A 0 seed works as a maximum start only for positive values.
		/// </summary>
		double tickHigh 		= 0.0;
		double tickLow 			= Double.MaxValue;
		int tickCount 			= 0;
		
		int barOffset;
		
		double COTLastPriceHigh = 0;
		double COTLastPriceLow  = 0;
		bool COTResetHigh = false;
		bool COTResetLow  = false;
		
		double L2Offers = 0.0;
		double L2Bids   = 0.0;
		double L2OffersBP = 0.0;
		double L2BidsBP   = 0.0;
		
		/// <summary>
		/// The per-second minimum prices start at double.MaxValue and the maximum prices at 0, the
		/// same running-range seeds as tickLow and tickHigh.
		/// </summary>
		int 	TandSLastSecond 				= 0;
		int 	TandSBuyPerSecondCount 			= 0;
		int 	TandSSellPerSecondCount 		= 0;
		double 	TandSBuyPerSecondCountSize 		= 0;
		double 	TandSSellPerSecondCountSize 	= 0;
		double 	TandSBuyPerSecondCountMinPrice 	= double.MaxValue;
		double 	TandSSellPerSecondCountMaxPrice = 0;
		double 	TandSBuyPerSecondCountMaxPrice 	= 0; 
		double 	TandSSellPerSecondCountMinPrice = double.MaxValue;
		
		DateTime BarStartTime;
		int BarMaxSellsPerSecond;
		int BarMaxBuysPerSecond;
		double BarPOC;
		double BarPOC_Volume;
		double BarDeltaPOC = 0;
		double BarDeltaPOC_Volume = 0;

        /// <summary>
        /// A per-instance alert map. The static map below is shared by every instance in the
        /// process, so an entry added there is visible to all charts.
        /// </summary>
        ConcurrentDictionary<string, alert> instrument_alerts = new ConcurrentDictionary<string, alert>();
		static ConcurrentDictionary<string, alert> instrument_alertsGlobal = new ConcurrentDictionary<string, alert>();


		/// <summary>
		/// The outer maps are plain Dictionary objects while each inner map is a
		/// ConcurrentDictionary, so only the inner level handles concurrent access by itself.
		/// </summary>
		Dictionary<int, ConcurrentDictionary<int, VolumeInfoItem>> sortedDicList = new Dictionary<int, ConcurrentDictionary<int, VolumeInfoItem>>();
		Dictionary<int, ConcurrentDictionary<int, VolumeInfoItem>> sortedDicList_session = new Dictionary<int, ConcurrentDictionary<int, VolumeInfoItem>>();

		ConcurrentDictionary<int, VolumeInfoItem> cacheDictionary = new ConcurrentDictionary<int, VolumeInfoItem>();	
		ConcurrentDictionary<int, VolumeInfoItem> cacheDictionary_session = new ConcurrentDictionary<int, VolumeInfoItem>();

		Dictionary<int, BarObject> BarObjects = new Dictionary<int, BarObject>();
		
		HashSet<BarObject> topLiquidityBars = new HashSet<BarObject>(); // List of highest liquidity bars
		
		/// <summary>
		/// ConcurrentBag is unordered and keeps duplicates. TryTake removes whichever item it
		/// finds, not a chosen one, so locating a particular level means scanning the bag.
		/// </summary>
		ConcurrentBag<BarObject> UnbrokenVAH = new ConcurrentBag<BarObject>();
		ConcurrentBag<BarObject> UnbrokenVAL = new ConcurrentBag<BarObject>();
		ConcurrentDictionary<int, BarObject> NakedVPOCS 	= new ConcurrentDictionary<int,BarObject>();

		HashSet<BarObject> NakedVPOCS_cache = new HashSet<BarObject>(); // List of highest volume bars
		
		HashSet<BarObject> unbrokenVAs_cache = new HashSet<BarObject>(); // cache of all currently unbroken levels

		/// <summary>
		/// Readonly fixes which collection the field refers to, not what it holds; these
		/// collections can still be filled and emptied.
		/// </summary>
		private readonly	ConcurrentDictionary<int, BarObject> NakedImbalances = new ConcurrentDictionary<int,BarObject>();

		private readonly	HashSet<BarObject> NakedImbalances_cache = new HashSet<BarObject>(); // List of naked imbalance bars

		/// <summary>
		/// ConcurrentStack is last-in first-out, so TryPop returns the most recently pushed bar.
		/// </summary>
		private  readonly	ConcurrentStack<BarObject> UnfinishedAuctions = new ConcurrentStack<BarObject>(); // List of unfinished auction bars

		private readonly	HashSet<BarObject> UnfinishedAuctions_cache = new HashSet<BarObject>(); // List of naked unfinished auctions
		

		ConcurrentDictionary<int, VolumeInfoItem> TempcacheDictionaryOR = new ConcurrentDictionary<int, VolumeInfoItem>(); // used for open ingterval profiles	

		int displayMultiplier = 1; // this is used to normalise block sizes when ticks are used instead of volume
		int displayMultiplierLast;
		Dictionary<int, Dictionary<int, VolumeInfoItem>> aggregatedProfileCache = new Dictionary<int, Dictionary<int, VolumeInfoItem>>();
		Dictionary<int, VolumeInfoItem> aggregatedSessionCache = new Dictionary<int, VolumeInfoItem>(); 

		/// <summary>
		/// Nineteen doubles from one declaration. Class fields start at 0 without an initializer,
		/// so the explicit = 0 on three of them changes nothing.
		/// </summary>
		double _MAXBlockTrade  = 0, _MAXPOTmax, _MAXpsDelta, _MAXvolume = 0, _MAXticks = 0, _MAXDelta, _MAXCumDelta, _MAXCumDeltamomo,_MAXCumDeltaAvg1, _MAXCumDeltaAvg2, _MAXBarDelta, _MAXBarDeltaPerc, _MAXOBV , _MAXVFI, _MAXOBVAvg1, _MAXBarDeltaAtPrice, DeltaEfficiencyB, DeltaEfficiencyS, TickSizeD2;
		long alertId = 0; // used by algotrade to count smoke tests


		/// <summary>
		/// Twenty-one edges from -6 to 74 in even steps of 4. For example, a value of 9 lies
		/// between 6 and 10, which are the fourth and fifth entries.
		/// </summary>
		readonly float[] _volumebucketThresholds = new float[] { -6f, -2f,  2f,  6f, 10f, 14f, 18f, 22f, 26f, 30f, 34f, 38f, 42f, 46f, 50f, 54f, 58f, 62f, 66f, 70f, 74f };

		#region MLFeatureLookup
		// depends on _mlFeatureMap
		public static Dictionary<int, string> MLFeaturenames = new Dictionary<int, string>
		{
			{ 0, "IsHighDeltaBar" }, // Placeholder
			{ 1, "currentScore" }, // Placeholder
			{ 4, "EOCmasterAvg" }, // Placeholder Vol% 2 step derivative
			{ 5, "currentTrend" }, // Placeholder
			{ 3, "currentscoreKalmanSlope" }, // Placeholder
			{ 6, "mlx_VWAPKalmanSlope" }, // Placeholder
			{ 7, "currentBalancedIndex" }, // Placeholder
			{ 8, "mlx_PriceBasedImbalanceStrengthAvg" }, // Placeholder
			{ 9, "EOCmasterAvgAcceleration" }, // Placeholder
			{ 10, "masterImbalanceSlope" }, // Placeholder
			{ 11, "delta" }, // Placeholder
			{ 12, "PRatio" }, // Placeholder
			{ 13, "VRatio" }, // Placeholder
			{ 14, "mlx_DistanceFromVap" }, // Placeholder
			{ 15, "ProfileShapeEncoded" },
			{ 16, "barPOC_divATR" },
			{ 30, "IsBearsInControl" },
			{ 17, "BarEfficiency" },
			{ 18, "mlx_VolumeMultiple" },
			{ 19, "VPOCUnBroken" },
			{ 20, "mlx_Delta_Divergence" },
			{ 21, "aggressing" },
			{ 22, "bid_ask_delta" },
			{ 23, "mlx_period5min" },
			{ 24, "isTrending" },
			{ 25, "isCoiling" },//
			{ 26, "isHighVol" }, //! this must be the same ordering as in the GeneticOptimizer 
			{ 27, "IsBullsInControl" }, //! this must be the same and ordering as in the GeneticOptimizer 
			{ 2, "isRange" }, // Placeholder
			{ 28, "isUnclear" }, // Placeholder
			{ 29, "ShapeFlattenedDiff" }, // Placeholder
			{ 31, "currentScoreSlope" }, // Placeholder
			{ 32, "isHighDelta" },
			{ 33, "mlx_ImbBalanceIndex" },
			{ 34, "balanced" },
			{ 35, "EOCUnsignedLongAvg" },
			{ 36, "RangeEoc" },
			{ 37, "DistancefromMean" }
		};
		#endregion

		#region Current Bar Properties
		/// <summary>
		/// MLFeaturenames above has 38 keys, each of 0 to 37 exactly once, listed out of order. Its
		/// initializer calls Add, so a repeated key would throw when the type initializes.
		/// Dictionary enumeration order is not key order, so sort by key wherever order matters.
		/// CBar and PBar start null.
		/// </summary>
		BarObject CBar;

		BarObject PBar;

		int BarsProcessed;
		int BarsSinceSessionStart;
		int LastSessionStartBar;
		
		Bars bars;
		
		#endregion
		#region Rendering Variables
		
		// Render loop locals
		SharpDX.RectangleF rect;
		float barPaintWidth;
		float actualBarWidth;
		float actualBarWidthD3;
		float actualBarWidthD6;

		float actualBarWidthD2;
		float MinCandleWidthD2;

		/// <summary>
		/// Three ints declared on one line, all starting at 0.
		/// </summary>
		int gaugeIndex, y1, y2;
		
		// Cached DX brushes to avoid per-bar allocations
		SharpDX.Direct2D1.Brush DXBrush_Yellow;
		SharpDX.Direct2D1.Brush DXBrush_White;
		SharpDX.Direct2D1.Brush DXBrush_Buy;
		SharpDX.Direct2D1.Brush DXBrush_Sell;

		/// <summary>
		/// Radial gradient brushes are device-dependent as well, and are built from a
		/// GradientStopCollection, which is itself a native Direct2D resource.
		/// </summary>
		SharpDX.Direct2D1.RadialGradientBrush DXBrush_BuyRadial;
		SharpDX.Direct2D1.RadialGradientBrush DXBrush_SellRadial;
		
		SharpDX.Direct2D1.Brush DXBrush_Alerts;
		SharpDX.RectangleF reuseRect;
		SharpDX.Direct2D1.Brush DXBrush_CandleDn;
		SharpDX.Direct2D1.Brush DXBrush_CandleUp;
		SharpDX.Direct2D1.Brush DXBrush_CandleDnWick;
		SharpDX.Direct2D1.Brush DXBrush_CandleUpWick;
		
		SharpDX.Direct2D1.Brush DXBrush_DnImbalance;
		SharpDX.Direct2D1.Brush DXBrush_UpImbalance;
		SharpDX.Direct2D1.Brush DXBrush_numberDnImbalance;
		SharpDX.Direct2D1.Brush DXBrush_numberUpImbalance;
		SharpDX.Direct2D1.Brush DXBrush_numbersBuySide;
		SharpDX.Direct2D1.Brush DXBrush_numbersSellSide;
		SharpDX.Direct2D1.Brush DXBrush_POT;
		SharpDX.Direct2D1.Brush DXBrush_Dn;
		SharpDX.Direct2D1.Brush DXBrush_Up;
		SharpDX.Direct2D1.Brush DXBrush_DnVA;
		SharpDX.Direct2D1.Brush DXBrush_UpVA;
		
		SharpDX.Direct2D1.Brush DXBrush_DnGrid;
		SharpDX.Direct2D1.Brush DXBrush_UpGrid;
		
		SharpDX.Direct2D1.Brush DXBrush_DnGridGradient;
		SharpDX.Direct2D1.Brush DXBrush_UpGridGradient;
		SharpDX.Direct2D1.Brush DXBrush_DnGrid_Brt;
		SharpDX.Direct2D1.Brush DXBrush_UpGrid_Brt;
		
		SharpDX.Direct2D1.Brush DXBrush_DnGridGradient_Brt;
		SharpDX.Direct2D1.Brush DXBrush_UpGridGradient_Brt;
		
		SharpDX.Direct2D1.Brush DXBrush_CurrentPrice;
		SharpDX.Direct2D1.Brush DXBrush_ChartBackground;
		SharpDX.Direct2D1.Brush DXBrush_ChartBackground_Brt;
		
		SharpDX.Direct2D1.Brush DXBrush_PriceTrails;

		// TextFormats
		SharpDX.DirectWrite.TextFormat textFormat;
		/// <summary>
		/// DirectWrite TextFormat objects come from the DirectWrite factory rather than the render
		/// target, so they survive a render-target change. Each is IDisposable and fixes its font
		/// family, size and alignment when created.
		/// </summary>
		SharpDX.DirectWrite.TextFormat textFormatDBL;
		SharpDX.DirectWrite.TextFormat textFormatDBR;
		SharpDX.DirectWrite.TextFormat textFormatDBC;
		SharpDX.DirectWrite.TextFormat textFormatTabs;
		SharpDX.DirectWrite.TextFormat textFormatTabsR;
		SharpDX.DirectWrite.TextFormat textFormateb;
		SharpDX.DirectWrite.TextFormat textFormatAlerts;
		SharpDX.DirectWrite.TextFormat textFormatAlertsL;
		SharpDX.DirectWrite.TextFormat textFormatGauge;
		SharpDX.DirectWrite.TextFormat textFormatL;
		SharpDX.DirectWrite.TextFormat textFormatR;
		SharpDX.DirectWrite.TextFormat textFormatNumbersR;
		SharpDX.DirectWrite.TextFormat textFormatNumbersL;
		SharpDX.DirectWrite.TextFormat textFormatNumbersC;
		SharpDX.DirectWrite.TextFormat textFormatNumbersFixedC;
		SharpDX.DirectWrite.TextFormat textFormatNumbersReb;
		SharpDX.DirectWrite.TextFormat textFormatNumbersLeb;
		SharpDX.DirectWrite.TextFormat textFormatNumbersCeb;
		SharpDX.DirectWrite.TextFormat textFormatStats;
		SharpDX.DirectWrite.TextFormat textFormatStatsR;
		SharpDX.DirectWrite.TextFormat textFormatStatsC;
		SharpDX.DirectWrite.TextFormat textFormatStatsCBold;
		SharpDX.DirectWrite.TextFormat textFormatDOM;
		#endregion
		
		/// <summary>
		/// Both start at 0.
		/// </summary>
		int CurrentBar0 = 0;
		int CurrentBar0Last = 0;

		int lastbarprocessed = 0;
		
		/// <summary>
		/// Starts true.
		/// </summary>
		bool IsFirstTick = true;
		double stepSize;
		
		float _CDeltasHistSum, _CDeltasHistSum1, _CDeltasHistSum2;
				
		double VolPercentile;
		float DataGridTotalHeight;
		bool DataGridDrawfromCache;
		double DIPRThisBar;
		int messagesLast = 0;
		List<string> messages = new List<string>();
		int MLBarsSent = 0;
		bool MLClientRunning;
		bool MLIsFirstPrediction;
		
		private NinjaTrader.Gui.Chart.Chart chart;
		private List<string> chartImages = new List<string>();
		private bool SaveChartImages = false; // legacy
		
		/// <summary>
		/// These MenuItem objects, like the controls above, are WPF elements tied to the UI thread
		/// that created them.
		/// </summary>
		private MenuItem miTextAlign;
		private MenuItem miPlots;
		private MenuItem miPlotBarVWAP;
		private MenuItem miPlotSessVWAP;
		private MenuItem miPlotBarVPOC;
		private MenuItem miDG;
		private MenuItem miFixedScale;
		private MenuItem miDGShowTicks;
		private MenuItem miDeltaHist;
		private MenuItem miJustify;
		private MenuItem miCentre;
		private MenuItem miEndOfBar;
		private MenuItem miNumbers;
		private MenuItem miGauges;
		private MenuItem miNakedVPOCs;
		private MenuItem miVoiceAlerts;
		private MenuItem miRelativeWidth;
		private MenuItem miShowHideDatagrid;
		private MenuItem miBlockMarkers;
		private MenuItem miSounds;
		private MenuItem miSplitBuySell;
		private MenuItem miRightEdge;
		private MenuItem miLadderView;
		private MenuItem miProfDelta;
		private MenuItem miProfVol;
		private MenuItem miProfTick;
		private MenuItem miDataBlock;

		private MenuItem miDAenterTrainingMode;
		private MenuItem miDA;
		private MenuItem miVolume;
		private MenuItem miVolume_showOutlierVolumes;
		private MenuItem miDelta;
		private MenuItem miDelta_showOutlierDeltas;
		
		#endregion
		
		#region KNN
		/// <summary>
		/// The KNN lists have no initializer and stay null until assigned. The OOS lists repeat
		/// every list here except outputsWL, with matching element types.
		/// </summary>
		List<float[]> normalisedresults;
		List<float> outputs;
		List<float> outputsWL;
		List<float[]> rawresults;
		List<float> outputsFar;
		List<float> classLabels;
		
		List<float[]> normalisedresultsOOS;
		List<float> outputsOOS;
		List<float[]> rawresultsOOS;
		List<float> outputsFarOOS;
		List<float> classLabelsOOS;
	
		KnnClassifier<BarBaggage> knnclassifier;
        KnnClassifier<BarBaggage> knnclassifierCustom; // used for interactive button to label and train a custom operator (with banked data files) that is then added to the QM trading logic
		
		private bool knnclassifierCustomTraining = false;
		int knnclassifierCustomTrainingItemsAdded = 0;
		
		/// <summary>
		/// These flags start false.
		/// </summary>
		private bool trainingInProgress = false;
        private bool knnclassifierInitialised;
		private bool knnclassifierInitialised_rebuild;
		private bool knnclassifierInitialised_addlivedata;
		
		
		
		#endregion

		float[] kdmins;
        float[] kdmaxs;
        /// <summary>
        /// Readonly with no initializer, so it is false unless a constructor sets it, and it cannot
        /// change after construction.
        /// </summary>
        readonly bool kdTree_isEnabled;
        bool kdTree_isInitialised;

		/// <summary>
		/// An unsigned 32-bit count. In an unchecked context it wraps from 4,294,967,295 back to 0
		/// instead of going negative.
		/// </summary>
		uint DAInsertions;
		uint kdInsertionsRebalanceLimit;

		/// <summary>
		/// Eight tracker references from one declaration, each null until assigned.
		/// </summary>
		DAWinLossTracker knnWLtracker, nnWLtracker, rfWLtracker, rfCWLtracker, rf2WLtracker, ensWLtracker, rndWLtracker, hcWLtracker;
		bool DAActive = false;

		// LRU-ish cache; cap to keep memory in check
		private static Jitbit.Utils.FastCache<BothOutcomesCacheKey, TradeOutcome> BothOutcomesCache;

		

		int _iibSkipped;
		int _iibHit;

		#endregion

		private bool Build_KnnInProgress;

		FeatureStandardizer scaler;

		sessionData session_current; // the live-data session
		int session_counter = 0;
		(double scoreMean, double scoreStd, double trendMean, double trendStd) session_stats;
		/// <summary>
		/// Keyed by int, with session_counter starting at 0. session_stats above is a value tuple
		/// of four doubles, all 0 until assigned.
		/// </summary>
		Dictionary<int, sessionData> sessions = new Dictionary<int, sessionData>();
		
		MetricsRecalc metricsRecalc;
		
		MinMaxValues minmaxvalues;
		// Standard Deviation caching statics
        float sdScore_above = 0f, sdScore_below = 0f;
		// Per-bar caching for XBarDownCount and XBarUpCount
		int[] XBarIndexCache = new int[50];
		/// <summary>
		/// Negative infinity never equals any bar index, so comparing this field with a real index
		/// counts as a miss until the field is set.
		/// </summary>
		double XBarIndexCacheIndex = double.NegativeInfinity;
		long _cacheFromXBarCacheCounter = 0;
		
		
		/// <summary>
		/// Readonly fixes the list reference, not its contents.
		/// </summary>
		readonly List<MenuConfig> menuConfigs = new List<MenuConfig>();
		MenuItem menuRoot;
		bool eventsHooked;
		
		// ---------- OPERATORS AND VALUES -----------
		#region Operators and Values Lookups
		static Dictionary<string, Func<double, double, bool>> operators = new Dictionary<string, Func<double, double, bool>>
		{
			{ "<", (a, b) => a < b },
			{ "<=", (a, b) => a <= b },
			{ ">", (a, b) => a > b },
			{ ">=", (a, b) => a >= b },
			{ "==", (a, b) => Math.Abs(a - b) < 0.000001 },
			{ "!=", (a, b) => Math.Abs(a - b) >= 0.000001 }
		};

		/// <summary>
		/// valueMappings and AlgoStringIsValue start null. The operators table above compares
		/// exactly for &lt;, &lt;=, &gt; and &gt;=, but uses an absolute tolerance of 0.000001 for
		/// == and !=. So with a = 1.0000004 and b = 1.0, both "&gt;" and "==" are true, while
		/// 1.00001 and 1.0 count as "!=".
		/// </summary>
		Dictionary<string, Func<double>> valueMappings;
		Dictionary<string, double> AlgoStringIsValue;
		#endregion

		// the name of the backgroundbias
        MarketBias lastBackgrounBias = MarketBias.NEUTRAL;
		
		// Profileshape 
		List<string> ProfileShapeDescription = new List<string> {	"Balanced", 
																	"Balanced_Low_Balance_Area", "Balanced_High_Balance_Area",
																	"Balanced_Low_Balance_Area_Declining_Imbalance", "Balanced_Low_Balance_Area_Developing_Imbalance", "Balanced_High_Balance_Area_Declining_Imbalance", "Balanced_High_Balance_Area_Developing_Imbalance",
																	"Balanced_Low_Balance_Area_Strong Rejection", "Balanced_High_Balance_Area_Strong_Rejection",
																	
																	"Balanced_Mid_Balance_Area", "Balanced_Quad_Balance_Area",
																	"Trending_Up", "Trending_Up_Continuation", "Trending_Up_Exhaustion","Trending_Up_PullBack", 
																	"Trending_Down", "Trending_Down_Continuation", "Trending_Down_Exhaustion","Trending_Down_PullBack",
                                                                    "Range" , "Range_Stopping_Volume", "Range_Rejected_at_Top", "Range_Rejected_at_Bottom"};
		
		/// <summary>
		/// Starts empty. The description list above holds 23 names, and a List index is a name's
		/// only link to a position, so inserting a name shifts every later index by one.
		/// </summary>
		List<string> ProfileShapeActions = new  List<string>();

		// Bias algorithm helper classes
		BiasStateHysteresisTracker biasTracker = new BiasStateHysteresisTracker();
		/// <summary>
		/// Both regimes start at NoEdge.
		/// </summary>
		RegimeType currentRegime = RegimeType.NoEdge;
		RegimeType priorRegime = RegimeType.NoEdge;


		// Keyboard Hooks
		static String keyBoard_fonts;
		
		int Mouse_lastBarclicked = 0;

		// Mouse throttling
        long lastMouseMove = 0;           // or use Stopwatch/environment ticks
        /// <summary>
        /// At 30 ms, a throttle admits at most about 33 mouse moves per second (1000 / 30).
        /// </summary>
        readonly long mouseMoveThrottle = 30; // ms	
		
		// shape collection
		readonly Dictionary<ShapeType, SharpDX.Direct2D1.PathGeometry> shapeGeometries = new Dictionary<ShapeType, SharpDX.Direct2D1.PathGeometry>();
		/// <summary>
		/// The PathGeometry objects in shapeGeometries are Direct2D factory resources, independent
		/// of the render target, and IDisposable. This flag starts false, so they count as not yet
		/// built.
		/// </summary>
		bool geometriesInitialized = false;
		
		
		bool fontSizeSet = false;
		float fontsize = 14f;
		double verticalScaleLast = 0.0; // Track last vertical scale to detect changes
		double fixedPriceRange = 0.0; // Fixed range based on first initialization
		bool isScaleInitialized = false; // Track if bounds have been initialized
		double minValue_last;
		double maxValue_last;
		
		#region DeviceContext/Resource management
		bool forceFontSizeSet = false;
		#endregion Device Context/Resource management

		private bool FirstRender = true;
		
		float lastBackgrounBiasX;
		
		int cachedChartWidth = 0;

		private bool _TTneedsRendering;
		
		/// <summary>
		/// groups holds references to inner lists. Adding currentGroup itself to groups would store
		/// the same object, so later changes to currentGroup would show there too.
		/// </summary>
		private readonly List<List<double>> groups = new List<List<double>>();
		private readonly List<double> currentGroup = new List<double>();
		readonly List<BlockTrade> BlockTradesList_cache = new List<BlockTrade>();
		int BlockTradesList_cache_flag = 0;
		
		int lastBarDrawn = 0;
		int RTtarget = 0;
		private float chartRightEdge;
		/// <summary>
		/// Another factory-level PathGeometry, null until built.
		/// </summary>
		private SharpDX.Direct2D1.PathGeometry _cornerTriangle;
		
		// Cache the rectangle to avoid allocation
		SharpDX.RectangleF _fontscalerrect;


		
		/// <summary>
		/// Four doubles starting at 0.
		/// </summary>
		double buyV = 0;
		double sellV = 0;
		double buyT = 0;
		double sellT = 0;

		double showTandSLargestOnTape = 0;

		// DOM data
		int DOMscrollOffset = 0;
		long DOMlastScrollTime = 0;
		/// <summary>
		/// A 50 ms cooldown allows at most 20 scroll steps per second (1000 / 50).
		/// </summary>
		readonly int DOMscrollCooldownMs = 50;
		
		
		// Ladder base data
		double DOMladderBasePrice = 0;
		
		// Track trade volume at Bid/Ask prices only
		Dictionary<double, DOMVolumeTuple> DOMbidTradedVolumes = new Dictionary<double, DOMVolumeTuple>();
		/// <summary>
		/// Keyed by exact double price, like the depth maps, so a traded price must match a ladder
		/// price bit for bit to share an entry.
		/// </summary>
		Dictionary<double, DOMVolumeTuple> DOMaskTradedVolumes = new Dictionary<double, DOMVolumeTuple>();
		
		// Cleanup for DOM
		Dictionary<double, long> DOMpermanentVolume = new Dictionary<double, long>();

		
		// Track maximum volume for scaling
		long DOMmaxVolumeForScale = 1;
		
		/// <summary>
		/// Readonly, so the list can be cleared and refilled but not replaced.
		/// </summary>
		readonly List<double> _domPricesToClear = new List<double>();
		
		// track bids and ask when trade hits 
		double _lastDOMTradedPrice = 0;
		
		/// <summary>
		/// nint is a native-sized integer, 32 bits in a 32-bit process and 64 in a 64-bit one. It
		/// is wide enough to hold a native pointer such as a SharpDX object's NativePointer, and
		/// equal values refer to the same native object.
		/// </summary>
		nint _currentRenderTargetPtr;
		nint _currentRenderTargetFactoryPtr;
		nint _currentBitmapRenderTargetPtr;
		nint _currentBitmapRenderTargetFactoryPtr;

		
		int _CacheBlockSizeCount = 0;
		int _CacheDisplayFilterKey = 0;
		float _CacheDisplayFilterValue = 0.0f;
		
		int IntraBarUpdateOutlierVolumes_lastDeltaAlertbar =0;
		int IntraBarUpdateOutlierVolumes_lastVolumeAlertbar = 0;
		
		
		double smoothedProfileScore = 0;
		double PriorsmoothedProfileScore = 0;
		
		
		
		double _mlinputPriorEndOfBar_VWAPQueueSlope;
		/// <summary>
		/// Explicitly null, which is also the default.
		/// </summary>
		List<List<float>> _mlinputPriorEndOfBar_values = null;

		/// <summary>
		/// DateTime.MinValue is earlier than any real session start, so a comparison with an actual
		/// time always finds a difference.
		/// </summary>
		DateTime lastSessionStart = DateTime.MinValue;
		int rsi5barsSinceob = 0;
		int rsi5barsSinceos = 0;

		int cleanUpOldMLInputs_lastidx = 0;
		
		MarketState priorState = MarketState.Unknown;

		LLMResult LLMresultObj;
        private string _llmLastError;

        /// <summary>
        /// Starting at DateTime.MinValue means that, on a fresh instance, the current time minus
        /// this value is far larger than any real interval.
        /// </summary>
        private DateTime _llmLastUpdateTime = DateTime.MinValue;

        private bool _llmUpdateInProgress = false;

        private string _gwLastError;

        // Retry tracking
        private int _llmRetryCount = 0;

        private bool _isStaleCache = false;

		private List<NewsEvent> newsAlerts = new List<NewsEvent>(); // Store upcoming news



		ConsolidationTracker consTracker;

		#region Imbalances
		/// <summary>
		/// Sets of double prices use exact equality, the same rule as the price-keyed dictionaries;
		/// both sets are null until created.
		/// </summary>
		HashSet<double> _barImbUp;
		HashSet<double> _barImbDn;
		/// <summary>
		/// Key matching depends on PriceBarKey's Equals and GetHashCode.
		/// </summary>
		ConcurrentDictionary<PriceBarKey, long> _priceTrails;
		long _lastCleanup;
		int _oldestBarIndex;
		#endregion
		
		float currentATR;          
        float currentATRavg;       
        float currentATRPercent;   
        float currentATRslow;      
        float baseATR;   
        float currentVolatility; 
		int currentATRPeriod;       

		// adaptive VWPC
		double VWPC; // needed;
		double MAD;
		double baseVWPC     ;
		double baseMAD      ;
		
        float currentCloseToClose;   // in ticks 

		// momentum memory
		float DA_combinedConfidence30Percentile = 1f;  // 30th percentile
		float DA_combinedConfidence50Percentile = 1f;  // 50th percentile
		float DA_combinedConfidence80Percentile = 1f;  // 80th percentile
		
		int barsUp;
		int barsDown;
		
		int barsUpLast;
		int barsDownLast;

		int lastMainBarIndex;
		long OBU1_100ms = 0;

		/// <summary>
		/// A Stopwatch measures elapsed time with the high-resolution counter and counts only while
		/// started; this field is null until one is created.
		/// </summary>
		Stopwatch OBU_sw;
		
		bool AlertsAreEnabled;
		TandSitem[] TandSitemsArray;
		
		// Performance optimization: Reusable VolumeInfoItem objects to reduce allocations
		#region Reducing GC and VolumeInfo allocations
		VolumeInfoItem volumeInfoItemTH;
		VolumeInfoItem volumeInfoItemTH_session;
		#endregion
		// Performance metrics: Dictionary lookups saved by cache
		int _thDictLookupsSaved = 0;

		long askAbsorption = 0;
		long bidAbsorption = 0;
		double lastBidPrice = 0.0;
		double lastAskPrice = 0.0;

		int TandSPerSecond98th; //For detecting html trail anomalies
		int consecutiveTicks;
		double lastprice;
		int lastpriceinticks;
		double priorprice;
		/// <summary>
		/// Starts at -1 rather than the default 0.
		/// </summary>
		sbyte lasttick = -1;
		double askPrice;
		double bidPrice;
		long TandSlastclean = 0;
		long newsLastCheck;
		
		DateTime lasttime;

		double currentImbalance;
		double currentVolume;
		double balance;
		double balanceBlocktrade;
		uint ticks;
		double bv;
		double barbalance;
		double barvolume;
		double barsellvolume;
		double barbuyvolume;
		double barOpen;
		
		double COTDeltaLow;
		double COTDeltaHigh;
		/// <summary>
		/// Starts as a new Trade rather than null.
		/// </summary>
		Trade lastTrade = new Trade(); 
		
		double _TandSBlockTradeMarkersAllowAgregateMaxTime       = 0;
		string _TandSAlert;
		 double invTickSize;

		
		#region News
		private List<AlgoBarsSet> AlgoBarsSets = new List<AlgoBarsSet>();

		
		string marketContext;
		string marketContext2;
		LLMResult marketContextObj;
		licensing lic1;
		licensing lic2;
		
		/// <summary>
		/// Starts null with its expiry at DateTime.MinValue, so comparing the expiry with the
		/// current time finds it already past. _newsLock is readonly, so every lock on it uses the
		/// same object.
		/// </summary>
		private FinancialNewsData _cachedNews = null;
		private DateTime _newsCacheExpiry = DateTime.MinValue;
		private readonly object _newsLock = new object();
		private bool _newsFetchInProgress = false;
		
		private List<Tuple<string, float>> AlgoBarsCustomValues = new List<Tuple<string, float>>();
        private long CheckAlgoBarsCustomValues_last = 0;
        #endregion

        #region HMM
        // Per-instance
        private int _prevState = -1;                 // -1 → uninitialized
        private double _statePersistence = 0.70;
        private double _prevV1 = 0.0, _prevV2 = 0.0, _prevV3 = 0.0;
        #endregion


        #region VolumeColumns
        /// <summary>
        /// Multiplied by powers of ten, the 1-2-5 set gives the usual series of round steps: 1, 2,
        /// 5, 10, 20, 50 and so on. In that series, a raw step of 37 would round up to 50.
        /// </summary>
        private static readonly int[] _niceMultipliers = { 1, 2, 5 };
        #endregion
		
		
		#region IndicatorCollection
		List<NinjaTrader.Gui.NinjaScript.IndicatorRenderBase> indicatorCollection;
		#endregion
		string InstrumentTag;
		
		bool TandSitemsChanged;
		
		
		/// <summary>
		/// The running sums fit a volume-weighted average price, Σ(price × volume) / Σvolume. For
		/// example, trades of 2 at 100 and 1 at 102 give 302 / 3 ≈ 100.67.
		/// </summary>
		double vwapSession;
        double vwapBar;

        double sumPriceVolumeBar;
        double sumVolumeBar;

        double sumPriceVolumeSession;
        double sumVolumeSession;

        double sumSquaredPriceDeviationsSession;
        double vwapSessionStandardDeviation;
		
		/// <summary>
		/// A Task handle, null until a task is assigned.
		/// </summary>
		Task maintrainingTask;


       
		// Global data file location
		static string datafilePath;


		// startup spinner
        static readonly string[] spinner = { "|" };
        uint spinnerCounter = 0;

		// Bounded parameters for training
        static readonly ParallelOptions parallelOptions = new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount };

		obtadorDEMA obtadorDEMA_obv;
		float _prevBarOBV;
		DeltaBars deltaBars;
		DeltaMomentum deltaMomentum1;
		
		float expectedOutcomeAvg = 0;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Name = "pelmeRel";
				IsOverlay = true;
			}
			else if (State == State.DataLoaded)
			{
				// Other instances (pelmeRelPlots) find this one by its context key.
				if (!string.IsNullOrEmpty(contextKey))
					pelmeRelCommon.SetAccessor(contextKey, this);
			}
			else if (State == State.Terminated)
			{
				if (!string.IsNullOrEmpty(contextKey) && pelmeRelCommon.GetAccessor(contextKey) == this)
					pelmeRelCommon.SetAccessor(contextKey, null);
			}
		}

		/// <summary>
		/// Keeps one BarObject per bar with what the bar itself carries.
		/// </summary>
		protected override void OnBarUpdate()
		{
			BarObject bar;
			if (!BarObjects.TryGetValue(CurrentBar, out bar))
				BarObjects[CurrentBar] = bar = new BarObject { Timestamp = Time[0], CurrentBar = CurrentBar, IsFirstBar = CurrentBar == 0 };
			bar.Open = Open[0];
			bar.High = High[0];
			bar.Low = Low[0];
			bar.Close = Close[0];
			bar.TotalVolume = (float)Volume[0];
		}

		/// <summary>
		/// The value of one plot kind kept for the bar at barIndex; NaN when no BarObject is kept
		/// for that bar or the kind has no field.
		/// </summary>
		public double GetValue(obtadorPBPlotType type, int barIndex)
		{
			BarObject bar;
			if (!BarObjects.TryGetValue(barIndex, out bar))
				return double.NaN;
			switch (type)
			{
				case obtadorPBPlotType.cumulativeDelta: return bar.CumDelta;
				case obtadorPBPlotType.close: return bar.Close;
				case obtadorPBPlotType.onBalanceVolume: return bar.OBV;
				case obtadorPBPlotType.onBalanceVolumeAvg1: return bar.OBV_avg1;
				case obtadorPBPlotType.cotHigh: return bar.COTHigh;
				case obtadorPBPlotType.cotLow: return bar.COTLow;
				case obtadorPBPlotType.volumeRank: return bar.TotalVolume_PR;
				case obtadorPBPlotType.deltaImbalancePercent: return bar.DeltaImbalancePercent;
				case obtadorPBPlotType.delta: return bar.Delta;
				case obtadorPBPlotType.buyVolume: return bar.BuyVolume;
				case obtadorPBPlotType.sellVolume: return bar.SellVolume;
				case obtadorPBPlotType.totalVolume: return bar.TotalVolume;
				case obtadorPBPlotType.relativeVolume: return bar.RelativeVolume;
				case obtadorPBPlotType.volumeRatio: return bar.VolumeRatio;
				case obtadorPBPlotType.deltaPercent: return bar.DeltaPercent;
				case obtadorPBPlotType.deltaMax: return bar.DeltaMax;
				case obtadorPBPlotType.deltaMin: return bar.DeltaMin;
				case obtadorPBPlotType.deltaPR: return bar.Delta_PR;
				case obtadorPBPlotType.poc: return bar.POC;
				case obtadorPBPlotType.vah: return bar.VAH;
				case obtadorPBPlotType.val: return bar.VAL;
				case obtadorPBPlotType.vwap: return bar.vwap;
				case obtadorPBPlotType.sessionVwap: return bar.session_vwap;
				case obtadorPBPlotType.imbalanceUpVolume: return bar.imbalanceUpTotalVol;
				case obtadorPBPlotType.imbalanceDownVolume: return bar.imbalanceDnTotalVol;
				case obtadorPBPlotType.VFI: return bar.VFI;
				default: return double.NaN;
			}
		}
    }
}
