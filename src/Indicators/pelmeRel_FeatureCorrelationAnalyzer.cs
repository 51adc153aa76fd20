/*
 * Declares two result holders for feature correlation work: CorrelationResult names a feature pair
 * with its correlation and a high-correlation flag, and FeatureRankInfo keeps one feature's ranks
 * with their mean and standard deviation.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using MathNet.Numerics;

namespace NinjaTrader.NinjaScript.Indicators
{
    public partial class pelmeRel : Indicator, NinjaTrader.NinjaScript.AddOns.IProfileBarsAccessor
    {
        public class FeatureCorrelationAnalyzer
        {
            // Holds correlation results for a feature pair
            public class CorrelationResult
            {
                public string Feature1 { get; set; }
                public string Feature2 { get; set; }
                public double Correlation { get; set; }
                /// <summary>
                /// A stored flag that nothing here derives from Correlation, so it reflects
                /// whatever threshold its writer applied.
                /// </summary>
                public bool IsHighCorrelation { get; set; }
            }

            // Holds mean and stddev for features with tie-aware ranking
            public class FeatureRankInfo
            {
                public string Name { get; set; }
                public List<Tuple<double, double>> RankedPairs { get; set; } // Stores (Rank, Value) pairs
                /// <summary>
                /// Stored apart from RankedPairs; the two agree only if the writer fills Ranks from
                /// each pair's first item.
                /// </summary>
                public double[] Ranks { get; set; } // Extracted ranks
                public double Mean { get; set; }
                public double StdDev { get; set; }
            }
        }
    }
}
