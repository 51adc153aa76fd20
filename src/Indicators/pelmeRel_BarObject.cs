/*
 * Defines BarObject, one mutable record per profile bar that gathers prices, buy and sell volume
 * splits, delta figures, profile levels such as POC, VAH and VAL, smoothed volume indicators, and
 * the outputs of classifiers and models for that bar. It has no methods or constructor, so other
 * code fills and reads every field. The class keeps no link between related fields such as
 * TotalVolume and the buy and sell parts. Reference members, including the lists, dictionaries,
 * arrays, Metrics and barSignals, start as null and must be allocated before use.
 */
using System;
using System.Collections.Generic;

namespace NinjaTrader.NinjaScript.Indicators
{
    
    public partial class pelmeRel : Indicator, NinjaTrader.NinjaScript.AddOns.IProfileBarsAccessor
    {
        /// <summary>
        /// Represents a single bar's aggregated data for profiling and analytics.
        /// </summary>
        #region CLASS BarObjects
        internal class BarObject
        {
            public DateTime Timestamp { get; set; }
            /// <summary>
            /// Points to a separate BarMetrics object that is null until assigned, so readers must
            /// check it before touching its values.
            /// </summary>
            public BarMetrics Metrics { get; set; }
            public int LastTickID;
            public int BarsProcessedSinceSecssionStart;
            public bool IsFirstBar;
            /// <summary>
            /// Prices are kept as double, while most volume and delta figures below are float with
            /// about seven significant digits.
            /// </summary>
            public double Open;
            public double Close;
            public int CurrentBar;
            //Bucket
            public float SellVolume;
            public float BuyVolume;
            public float SellVolumeBlock;
            public float BuyVolumeBlock;
            /// <summary>
            /// Held apart from BuyVolume and SellVolume; nothing here keeps it equal to their sum,
            /// so it matches them only if its writer updates it along with them.
            /// </summary>
            public float TotalVolume;
            /// <summary>
            /// These five start at 0 explicitly, which is also a float field's default, so a bar
            /// that never had them computed reads as zero rather than as missing.
            /// </summary>
            public float VFI = 0;
            public float VFIsmoothed = 0;
            public float OBV = 0;
            public float OBV_avg1 = 0;
            public float OBV_EMA1 = 0;
            public float OBV_EMA2 = 0;
            public float TotalVolume_PR;
            public float RelativeVolume; // relative to session, set to 1 as first value
            public float MaxDeltaAtPrice;
            public float DeltaPOC;
            /// <summary>
            /// CumDelta is a double, unlike the float Delta below, which gives an accumulated value
            /// more precise digits than a single bar's figure.
            /// </summary>
            public double CumDelta;
            public float DeltaPercent;
            public float DeltaImbalancePercent;
            public float DeltaImbalancePercent_PR;
            public float Delta;
            // 🔥 New: Range-specific Delta Metrics
            public float DeltaMax;    // Maximum delta observed at lower price range
            public float DeltaMin;    // Minimum delta observed at higher price range
            public float DeltaCenter; // Center of the range, used for logical Delta evolution
            public float DeltaRadius; // Half of total price range in ticks, replaces explicit price range
            public float Delta_PR;
            public float COTLow;
            public float COTHigh;
            /// <summary>
            /// Unsigned, so it cannot hold a negative count; in unchecked arithmetic, subtracting a
            /// larger uint wraps around instead of going below zero.
            /// </summary>
            public uint Ticks;
            public double POC;
            public float POCVolume;		// how much volume there is at the POC
            /// <summary>
            /// VAH and VAL are float while POC and the prices are double, so comparing them widens
            /// the float and can show small rounding differences.
            /// </summary>
            public float VAH;
            public float VAL;
            public int VAHbroken;
            public int VALbroken;
            public int POCIsNaked;
            public string stats;
            public bool IsLiquidityZone;		// was this bar used as a liquidity poing at least once?
            public TimeSpan duration;			// how much time is covered by this bar
            public int blocks;					// how many primary chart bars are covered by this bar
            public int DPL;						// did price reverse on this bar?
            public int DNL;						// did price reverse on this bar?
            public int MaxSellsPerSecond;
            public int MaxBuysPerSecond;
            public sbyte IsDivergenceBar;
            public sbyte IsHighVolumeBar;

            // from avfi Bucket
            public double High;
            public double Low;
            public int UAHigh;
            public int UALow;
            public float VolumeRatio;					// how big was the volume on this bar relative to the average, near zero or less than 0.5 are droughts
            public float imbalanceUpTotalVol;      //##CUSTOM-IMBALANCE##
            public float imbalanceDnTotalVol;      //##CUSTOM-IMBALANCE##
            public int POT_max;                     //Price outside total value, concept is similar to price offset from vwap.
            public int POT_current;                     //Price outside total value, concept is similar to price offset from vwap.
            public DateTime POT_lastupdate;
            public long PS_current;                     //Price section, a (up to 1000 ticks long) section of price chart where profile is calculated.
            public DateTime PS_lastupdate;
            /// <summary>
            /// Null until some code assigns a list, so readers must test for null before indexing.
            /// </summary>
            public List<float> CustomClassifiersScores = null;             // scores for current bar, calculated by Custom Classifiers
            public float balancedProfileScore;           // scores for current bar, -1.0 imbalanced, 0.0 balanced, + 1.0 imbalanced  further, >close>value short
            public float smoothedProfileScore;
            public float expectedOutcome;					 //##CUSTOM-SCORES##<<,>>,...scores for current bar, calculated by Custom Classifiers
            public float expectedOutcomeFar;				//##CUSTOM-SCORES##<<,>>,...scores for current bar, calculated by Custom Classifiers
            public float expectedOutcomeSmoothed;			// scores for current bar, calculated by Custom Classifiers
            public float expectedOutcomeFarSmoothed;		// scores for current bar, calculated by Custom Classifiers
            public float Score_long;					// scores for current bar 
            public float Score_short;					// scores for current bar 
            public float atr;							// atr for calculation of dynamic zits etc...
            public float AutoFilterBlockSize;			// autofilter block size
            /// <summary>
            /// Nullable, so a bar with no classification can be told apart from a bar classified
            /// into any MarketBias value.
            /// </summary>
            public MarketBias? knnBias;					// market bias by knn classifier
            public MarketBias? ensBias;					// market bias by ensemble model
            public MarketState marketState;
            /// <summary>
            /// Nullable ints: null means no value was stored for this bar, which differs from a
            /// stored 0.
            /// </summary>
            public int? HFT_totalPerSecond;
            public int? GHMM_laststateAsBIAS;               //From HMM Should indicate most probable state at the bar, based on profile.
            public SupplyDemandScore sdScore;
            public MarketBias marketbias;
            public ForestRegressionResult predictionsRF;
            public ForestRegressionResult predictionsRF2;
            public ForestClassificationResult predictionsRFC;
            /// <summary>
            /// Value tuples are copied on assignment, so changing a component of a copy leaves this
            /// field unchanged; assign a whole new tuple to update it.
            /// </summary>
            public (float Long, float Short) longshortScores;
            public Tuple<MarketBias, double> marketExpertDescision;
            public (float TrendStrength, float TrendDirection, float PriceStrengthNorm, int Traded, float FractalEnergy) Trendstates;
            public sbyte TFbreakout;
            public float pjstrendmagic;
            /// <summary>
            /// A HashSet, so adding the same Signal twice keeps a single entry.
            /// </summary>
            public HashSet<Signal> barSignals;
            public List<ImbalanceTriple> imbalancesUp;		//##CUSTOM-IMBALANCE##
            public List<ImbalanceTriple> imbalancesDn;		//##CUSTOM-IMBALANCE##
            public float[] hvl; //neural network controled float[2]
            public float[] hdl; //neurtal network controled float[3]
            /*we initialize this dictionary specialised for Machine learning scores*/
            public Dictionary<string, MarketRecommendation> expertScores;
            public Dictionary<int, double> NNprobs;
            public float[] AlgoBarsCustomValues;
            // Delta tracking
            public float CDeltas;
            public float CDeltasSMA;
            public float CDeltasSMA1;
            public float CDeltasSMA2;
            public float session_vwap;
            // fast index access
            public float[] _bucketedVolumeDelta;
            public float[] _bucketedVolume;

            // --- Additional extended metrics ---
            // VWAP variants and averages:
            public double vwap;
            public float vwapAvg;          // Average VWAP over a window
            public float DeltaBarsAvg;     // Average ratio of buy bars to total bars in a rolling window
            public float DeltaBarsAvg2;    // Alternative measure for ratio of buy bars to total bars
            public float DeltaAvg;         // Mean delta value in a rolling fashion
            public float TotalVolumeAvg;   // Average total volume
        }
        #endregion
    }
}
