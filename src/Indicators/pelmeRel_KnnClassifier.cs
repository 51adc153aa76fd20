/*
 * Lays out the state of a generic k-nearest-neighbours classifier: neighbour count, stored
 * labelled feature vectors, a distance function, a label-to-string selector, the Minkowski power
 * and metric choice, and a default voting method. KNNResult describes what one prediction reports.
 * Training points sit in a ConcurrentBag, which allows adds from several threads. A cached array
 * snapshot is paired with two version counters that tell whether it is stale. The configuration
 * fields are readonly, so they are fixed once the constructor finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using NinjaTrader.Data;
namespace NinjaTrader.NinjaScript.Indicators
{
    #region CLASSIFICATIONS

    public partial class pelmeRel : Indicator, NinjaTrader.NinjaScript.AddOns.IProfileBarsAccessor
    {
        /// <summary>
        /// Generic K-Nearest Neighbors (KNN) Classifier in C# with configurable distance metrics and voting methods.
        /// Based on techniques from sklearn.
        /// </summary>
        /// <typeparam name="T">The type of the label/output.</typeparam>
        public class KnnClassifier<T>
        {
            /// <summary>
            /// A default ParallelOptions has MaxDegreeOfParallelism of -1, which sets no limit on
            /// the threads a parallel loop may use.
            /// </summary>
            ParallelOptions parallelOptions = new ParallelOptions();
            /// <summary>
            /// The trainingData field below is readonly only as a reference: callers can still Add
            /// to the bag, and enumerating a ConcurrentBag gives no defined order.
            /// </summary>
            readonly int k;                   // Number of neighbors to consider 
                                              // we neeed read only access, thats why we expose it like this:
            public readonly ConcurrentBag<(float[] Features, T Label)> trainingData;     // Stored training data

            readonly private Func<float[], float[], float?, float> distanceMetric;    // Function to compute distance
            readonly private Func<T, string> labelSelector; // Evaluate Labels as String
            readonly private float minkowskiP;
            readonly private DistanceMetric selectedMetric;

            readonly private IVotingMethod<T> defaultVotingMethod; // Default voting strategy

            // thread safe cache with version

            private (float[], T)[] cachedTrainingArray = null;
            /// <summary>
            /// Starting the cache version at -1 and the data version at 0 makes them differ before
            /// any point is added, so the first read finds the cache stale.
            /// </summary>
            private int trainingDataVersion = 0;   // incremented on each AddTrainingDataPoint
            private int cachedVersion = -1;        // the version used to build the cache

            /// this class holds the result of KNN prediction 
            public class KNNResult<TR>
            {
                /// <summary>
                /// Predicted label (class or value).
                /// </summary>
                public String PredictedLabel { get; set; }

                /// <summary>
                /// The nearest neighbors used for prediction.
                /// Each entry is (Label, Distance).
                /// </summary>
                public List<(TR Label, float Distance)> Neighbors { get; set; }

                /// <summary>
                /// The classification or regression confidence.
                /// For classification: fraction of majority votes.
                /// For regression: 1 / (1 + weightedStdDev).
                /// </summary>
                public float Confidence { get; set; }

                /// <summary>
                /// Number of neighbors actually used (should match expectedK unless fewer training samples exist).
                /// </summary>
                public int EffectiveK { get; set; }

                /// <summary>
                /// For classification: the number of neighbors that voted for the predicted label.
                /// </summary>
                public int MatchingVotes { get; set; }

                /// <summary>
                /// For regression: the weighted standard deviation of the neighbor labels.
                /// </summary>
                public float WeightedConfidence { get; set; }
            }
        }
        #endregion
    }
}
