/*
 * Declares the nested data types shared by the indicator's forest models and volume code. These
 * are a model record pairing a forest with its training and validation sets, result records for
 * regression and classification, and the field layout of the random forest and its decision trees.
 * It also declares a set of per-feature statistic lists, two fixed-length rolling queues and a
 * per-price volume record. Almost everything here is state. The only logic shown is the
 * ring-buffer walk in FixedLengthQueueDouble, the TotalVolume sum and the locked read of training
 * progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NinjaTrader.NinjaScript.AddOns;

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class pelmeRel : Indicator, IProfileBarsAccessor
	{
		#region private helper classes
		private partial class ForestModels : IDisposable
		{
		    /// <summary>
		    /// This part holds no fields, so there is nothing to release.
		    /// </summary>
		    public void Dispose() { }

		    // Inner container class for ForestModels
		    public partial class FeatureImpactResult
		    {
		        public double CompositeScoreChange { get; set; }
		        public double ImpactScore { get; set; }
		    }

		    /// <summary>
		    /// Groups one forest with the regime id and name it is stored under, a
		    /// DAWinLossTracker, and the row lists and output lists kept beside it for training and
		    /// validation.
		    /// </summary>
		    public class Model
		    {
		        public SimpleRandomForest Forest;
		        public int RegimeId;
		        public string Name;
		        public DAWinLossTracker wltracker;
		        public List<float[]> TrainDataNorm;
		        public List<float> TrainOutput;
		        public List<float[]> ValidateDataNorm;
		        public List<float> ValidateOutput;
		        public float DADataSamplingRate;
		    }
		}
		#endregion
		#region Public helper classes
		//helper classes
		public class ForestRegressionResult
		{
		    // Confidence (0-1, where 1 is highest confidence)
		    public float Confidence { get; set; }
		    // Standard deviation of tree predictions (measure of uncertainty)
		    public float StandardDeviation { get; set; }
		    // Prediction interval (95% confidence interval)
		    public float LowerBound95 { get; set; }
		    public float UpperBound95 { get; set; }
		    public float Prediction { get; set; }
		    public int TreeCount { get; set; }
		}
		public class ForestClassificationResult
		{
		    public int PredictedClass { get; set; }
		    public float Confidence { get; set; }
		    public Dictionary<int, float> ClassProbabilities { get; set; } // Class to probability mapping
		}
		public partial class SimpleRandomForest : IDisposable
		{
		    public List<int> SelectedFeatureIndices { get; set; }
		    public Dictionary<int, string> MLFeaturenames;
		    public bool AbortBuild = false;

		    // 1. Ensemble/Forest level properties
		    private List<SimpleDecisionTree> _trees;
		    public bool _isTimeSeriesData = false;
		    public bool useTreeWeighting = false;
		    public ForestMode _mode = ForestMode.Classification; // Current forest mode
		    public bool SRSaveWhenTrainingComplete;

		    /// <summary>
		    /// Same default of 0.1 as the ForestLearningRate field on SimpleDecisionTree.
		    /// </summary>
		    public float LearningRate = 0.1f;

		    // Range constraints for regression and classification values
		    public float? OutputMin = null;

		    public float? OutputMax = null;

		    // Forest, aka ensemble, properties
		    private int _maxSplits;
		    private int _numTrees;
		    private int _maxDepth;
		    private int _minSamplesSplit = 3;
		    private double _featureSampleRatio = 0.7;
		    private int _minSamplesLeaf;
		    private bool _dynamic = false;
		    private bool _categoriesAuto = false;
		    /// <summary>
		    /// Same generator type that the FeatureSubsetSelector delegate receives, so one
		    /// instance can drive per-tree feature sampling.
		    /// </summary>
		    private MathNet.Numerics.Random.MersenneTwister _rng;

		    // STATE MANAGEMENT - Thread-safe state tracking
		    private bool _isReady = false;
		    private bool _isTraining = false;
		    private double _trainingProgress = 0.0;
		    private double _trainingProgressMSE = 0.0;
		    public long TrainingTimeMs;
		    /// <summary>
		    /// TrainingProgress reads both progress fields while holding this object, so the pair
		    /// comes back consistent only when writers also lock it.
		    /// </summary>
		    private readonly object _stateLock = new object();

		    //features
		    [JsonProperty]
		    public List<(int featureIndex, float spread)> FeatureImportances;
		    [JsonProperty]
		    public HashSet<int> CategoricalFeatures = new HashSet<int>();
		    [JsonProperty]
		    public HashSet<int> IgnoredFeatures = new HashSet<int>();

		    //histogram settings
		    bool _useHistograms = false;
		    /// <summary>
		    /// Defaults match the per-tree histogram fields in SimpleDecisionTree: 50 bins and a
		    /// 50000-sample threshold.
		    /// </summary>
		    int _histogramBins = 50;
		    int _minSamplesForHistogram = 50000;

		    // A function that selects which features to use for a tree.
		    private FeatureSubsetSelector _featureSubsetSelector = null;

		    //how trees are split
		    [JsonProperty]
		    private SimpleDecisionTree.SplittingCriterion _splittingCriterion = SimpleDecisionTree.SplittingCriterion.VarianceReduction;

		    /// <summary>
		    /// Marked Serializable and holds only the selected-feature list, which starts as an
		    /// empty list rather than null.
		    /// </summary>
		    [Serializable]
		    public class persistentSettings
		    {
		        // Selected feature indices for the current Random Forest (set during training)
		        public List<int> SelectedFeatureIndices { get; set; } = new List<int>();
		    };
		    private ParallelOptions parallelOptions;

		    persistentSettings _persistentSettings = new persistentSettings();

		    // A function that selects which features to use for a tree.
		    public delegate int[] FeatureSubsetSelector(
		        int numFeatures,
		        int featuresToUse,
		        MathNet.Numerics.Random.MersenneTwister rng);

		    private Dictionary<int, int> _featureSpecificMinSamples = null;

		    // === Out-Of-Bag (OOB) tracking ===

		    // Stores the indices that were used for In-Bag (IB) sampling for each tree.
		    // The indices *not* in this list are Out-Of-Bag for the corresponding tree.
		    private List<int[]> oobIndicesList;

		    public Dictionary<int, float> _classWeights;
		    // Sample weights
		    private float[] sampleWeights;

		    //--------------------------------
		    [JsonIgnore] private float[,] _X;
		    /// <summary>
		    /// JsonIgnore keeps the training matrix, the labels and the per-column copies out of
		    /// the JSON that Newtonsoft writes for a forest.
		    /// </summary>
		    [JsonIgnore] private float[] _y;
		    [JsonIgnore] private float[][] _globalFeatureColumns;
		    private int _nSamples;
		    private int _nFeatures;

		    // Properties with thread safety
		    public bool IsReady => _isReady;
		    public bool IsTraining => _isTraining;
		    /// <summary>
		    /// The element named segment carries _trainingProgress and the element named progress
		    /// carries _trainingProgressMSE. Both are read under _stateLock and returned as one
		    /// tuple.
		    /// </summary>
		    public (double segment, double progress) TrainingProgress
		    {
		        get { lock (_stateLock) return (_trainingProgress, _trainingProgressMSE); }
		    }

		    #region LLM helper classes
		    /// <summary>
		    /// Precision, recall and F1 are keyed by class, and the confusion matrix is keyed by
		    /// class twice with sample counts as values.
		    /// </summary>
		    public class ClassificationMetrics
		    {
		        public float Accuracy { get; set; }
		        public Dictionary<int, float> Precision { get; set; }
		        public Dictionary<int, float> Recall { get; set; }
		        public Dictionary<int, float> F1Score { get; set; }
		        public Dictionary<int, Dictionary<int, int>> ConfusionMatrix { get; set; }
		    }
		    #endregion

		    public enum ForestMode
		    {
		        Regression,
		        Classification
		    }
		    /// <summary>
		    /// Static, so every SimpleRandomForest instance shares this one lock, unlike the
		    /// per-instance _stateLock.
		    /// </summary>
		    static object _forestLock = new object();

		    /// <summary>
		    /// Drops the trees and the training data they were built from; the forest is no longer
		    /// ready afterwards.
		    /// </summary>
		    public void Dispose()
		    {
		        lock (_stateLock)
		        {
		            _trees?.Clear();
		            _trees = null;
		            _X = null;
		            _y = null;
		            _globalFeatureColumns = null;
		            oobIndicesList = null;
		            sampleWeights = null;
		            _isReady = false;
		        }
		    }
		}
		/// <summary>
		/// Private fields marked JsonProperty, such as _root and the depth and split limits, are
		/// written when Newtonsoft serializes a tree. The internal data matrix, column arrays and
		/// histogram dictionary carry no such mark.
		/// </summary>
		[Serializable]
		public class SimpleDecisionTree
		{
		    // --- Efficiency Enhancements ---
		    // Optimization: Data matrix and labels stored locally
		    internal float[,] DataX { get; set; }
		    internal float[] DataY { get; set; }

		    // Optimization: Column access for cache locality
		    internal float[][] _featureColumns;

		    // Optimization: Reusable state for split calculation
		    private int[] _currentIndices;

		    // Histogram support
		    private int _minSamplesForHistogram = 50000;
		    private bool _useHistograms = false;
		    private int _histogramBins = 50;
		    private Dictionary<int, FeatureHistogram> _featureHistograms;

		    // --- End Enhancements ---
		    [JsonProperty]
		    private Node _root;

		    [JsonProperty]
		    private int _maxDepth;

		    [JsonProperty]
		    private int _minSamplesSplit;

		    public int[] FeatureIndices { get; private set; }

		    [JsonProperty]
		    private int[] _featureIndices;

		    [JsonProperty]
		    private int _maxSplits;

		    [JsonProperty]
		    private int _minSamplesLeaf;
		    /// Tracks feature importance during tree construction
		    public Dictionary<int, float> FeatureImportanceMap;

		    /// <summary>
		    /// Holds both split data (FeatureIndex, SplitValue, Left, Right) and prediction data
		    /// (OutputValue, class counts and probabilities, PredictedClass), with IsLeaf telling
		    /// which part applies.
		    /// </summary>
		    public class Node
		    {
		        [JsonProperty]
		        public float SplitValue;

		        [JsonProperty]
		        public int FeatureIndex;

		        [JsonProperty]
		        public float OutputValue;

		        [JsonProperty]
		        public Node Left;

		        [JsonProperty]
		        public Node Right;

		        [JsonProperty]
		        public bool IsLeaf;

		        [JsonProperty]
		        public Dictionary<int, int> ClassCounts;

		        [JsonProperty]
		        public Dictionary<int, float> ClassProbabilities; // Probability for each class

		        [JsonProperty]
		        public int PredictedClass; // Class with max probability
		    }

		    [JsonProperty]
		    public pelmeRel.SimpleRandomForest.ForestMode Mode = pelmeRel.SimpleRandomForest.ForestMode.Classification;

		    [JsonProperty]
		    private SplittingCriterion _splittingCriterion = SplittingCriterion.VarianceReduction;

		    private readonly pelmeRel.SimpleRandomForest.FeatureSubsetSelector _featureSubsetSelector;

		    [JsonProperty]
		    public float Weight;

		    [JsonProperty]
		    public float ForestLearningRate = 0.1f;

		    [JsonProperty]
		    public float? ForestOutputMin = null;

		    [JsonProperty]
		    public float? ForestOutputMax = null;

		    /// <summary>
		    /// Two split-gain floors, one relative at 0.0005 and one absolute at 1e-10.
		    /// </summary>
		    public float minVarianceReductionRatio = 0.0005f;
		    public float minAbsoluteVarianceReduction = 1e-10f;
		    public enum SplittingCriterion
		    {
		        VarianceReduction,
		        MeanAbsoluteError,
		        EdgeGain,
		        CVarReduction,
		        RiskAdjustedGain,
		        CompositeGain,
		        AdaptiveGain
		    }
		    private bool _dynamic = false;
		    public int _usedFeatures = 0;
		    private double _featureSampleRatio = 0.7;
		    [JsonProperty]
		    public Dictionary<int, float> _classWeights;
		    [JsonProperty]
		    public HashSet<int> _categoricalFeatures { get; private set; }
		    [JsonProperty]
		    public HashSet<int> CategoricalFeatures { get { return _categoricalFeatures; } }
		    private List<SplitDebugInfo> _debugSplits;  // only build when debugging
		    [JsonProperty]
		    public HashSet<int> _ignoreFeatures { get; private set; }
		    public class SplitDebugInfo
		    {
		        public int FeatureIndex;
		        public float SplitValue;
		        public float Gain;
		        public int LeftCount;
		        public int RightCount;
		        public string Method; // e.g. "Regression", "Shannon", "Gini", etc.
		    }

		    // Maps each label value to a class index
		    private Dictionary<int, int> _labelToIndex = new Dictionary<int, int>();
		    /// <summary>
		    /// Static, so this reverse map is shared by every tree, while _labelToIndex belongs to
		    /// each instance.
		    /// </summary>
		    private static Dictionary<int, int> _indexToLabel;
		    // Use a reusable array to prevent massive GC allocation spikes during recursion
		    private int[] _countsBuffer;
		    private int NumClasses;

		    private const float PureNodeThreshold = 1e-10f; // For pure node detection
		    private const float FloatComparisonEpsilon = 1e-6f; // For float comparisons
		    [JsonProperty]
		    public int Depth { get; private set; }
		    public int FallbackLeafCount { get; private set; }
		}
		#endregion
		#region MLFacets for external access

		public class MLFeatures
		{
		    public List<float> CurrentValues { get; set; }
		    public List<float> Averages { get; set; }
		    public List<float> ZScores { get; set; }
		    public List<float> Mins { get; set; }
		    public List<float> Maxs { get; set; }
		    public List<float> StandardDeviations { get; set; }
		    public List<float> PercentChanges { get; set; }
		}
		#endregion
		#region NT Other Helper Classes
		internal partial class FixedLengthQueueDouble : IEnumerable<double>
		{
		    /// <summary>
		    /// Circular storage of length _capacity. The enumerator treats _head as one past the
		    /// newest slot and _count as the number of filled slots.
		    /// </summary>
		    private readonly double[] _buffer;
		    private readonly int _capacity;
		    private int _count;
		    private int _head;
		    private double _sum;
		    private double _sumSq;
		    private double? _emaCache;
		    private int? _emaCachePeriod;
		    private double? _zScoreCache;
		    private double? _slopeCache;
		    private double? _madNormCache;
		    private double? _hledCache;
		    private double? _mdnrCache;
		    public double LastValue { get; private set; } = 0;

		    public int Count => _count;
		    public int Capacity => _capacity;

		    public FixedLengthQueueDouble(int capacity)
		    {
		        _capacity = capacity;
		        _buffer = new double[capacity];
		    }

		    /// <summary>
		    /// Writes at _head and moves it on; once full, the oldest value is overwritten.
		    /// </summary>
		    public void Add(double value)
		    {
		        _buffer[_head] = value;
		        _head = (_head + 1) % _capacity;
		        if (_count < _capacity)
		            _count++;
		        LastValue = value;
		    }

		    /// <summary>
		    /// Iterator method: nothing runs until enumeration starts, and each pass reads the
		    /// buffer live without copying it.
		    /// </summary>
		    public IEnumerator<double> GetEnumerator()
		    {
		        for (int i = 0; i < _count; i++)
		        {
		            // Adding _capacity keeps the left side non-negative, because C# % keeps the
		            // sign of the dividend; this holds while _head is below _capacity and _count
		            // is at most _capacity. Example with capacity 5, head 2 and count 4: i = 0
		            // gives (2-4+0+5)%5 = 3, and the following steps give 4, 0 and 1.
		            int index = (_head - _count + i + _capacity) % _capacity;
		            yield return _buffer[index];
		        }
		    }

		    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
		}
		private partial class FixedLengthQueue<T> : IEnumerable<T> where T : struct, IConvertible
		{
		    private readonly Queue<T> _queue;
		    private readonly int _maxLength;
		    public T lastValue;
		    public int Count => _queue.Count;
		    double[] AsDoubles_cache;
		    /// <summary>
		    /// Returns the live Queue&lt;T&gt;, so changing the queue while a caller enumerates
		    /// this makes the enumerator throw InvalidOperationException.
		    /// </summary>
		    public IEnumerable<T> Items => _queue;
		    double? ExponentialMovingAverage_cache;
		    int? ExponentialMovingAverage_cache_period;
		    double? ZScore_cache;
		    double? MadZScore_cache;
		    double? Hled_cache;
		    double? Mdnr_cache;
		    double? Slope_cache;

		    public FixedLengthQueue(int maxLength)
		    {
		        _maxLength = maxLength;
		        _queue = new Queue<T>(maxLength);
		    }

		    /// <summary>
		    /// Queues the value, dropping the oldest once _maxLength values are held.
		    /// </summary>
		    public void Add(T value)
		    {
		        if (_queue.Count == _maxLength)
		            _queue.Dequeue();
		        _queue.Enqueue(value);
		        lastValue = value;
		    }

		    public IEnumerator<T> GetEnumerator() => _queue.GetEnumerator();

		    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
		}
		internal class VolumeInfoItem
		{
		    public float up;
		    public float down;
		    public float neutral;
		    public uint upticks;
		    public uint downticks;
		    public uint ticks;
		    public float price;
		    /// <summary>
		    /// Adds only up and down and leaves neutral out: up 120, down 80 and neutral 15 give
		    /// 200. The sum is computed in float and then widened to double.
		    /// </summary>
		    public double TotalVolume
		    {
		        get
		        {
		            return up + down;
		        }
		    }
		}
		#endregion
	}
}
