/*
 * Trade bookkeeping for simulated entries. TradeToProcess describes a trade to evaluate, with
 * entry bar and price, target and stop distances, prediction data and a force-close bar limit.
 * ProcessedTrade records a finished trade's PnL, excursions, efficiency and outcome flags, and
 * TradeOutcome holds the result of an outcome check. DAWinLossTracker keeps pending and completed
 * trade lists plus running PnL fields. Each statistic it exposes except MaxDrawdown is recomputed
 * from completedTrades with LINQ on every read, so the cost grows with trade count. With no
 * completed trades, the ratios and averages return 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using SharpDX.Direct2D1.Effects;


namespace NinjaTrader.NinjaScript.Indicators
{
    public partial class pelmeRel : Indicator, NinjaTrader.NinjaScript.AddOns.IProfileBarsAccessor
    {
        #region CLASS TradeToProcess
        internal class TradeToProcess
        {
            public int Direction { get; set; }               // +1 = long, -1 = short
            public double EntryPrice { get; set; }
            public int EntryPrimaryBar { get; set; }       // The bar's index from the main indicator
            public int StartTickID { get; set; }           // entryStartbarID for calls tickIndex.
            public double ProfitTargetPoints { get; set; }
            public double StopLossPoints { get; set; }
            public double Predicted { get; set; }
            public double Confidence { get; set; }
            public double atr { get; set; }
            public int banditAction { get; set; }
            public int banditStateKey { get; set; }
            public int MaxBarsToForceClose{ get; set; }
        }
        #endregion
        #region CLASS ProcessedTrade
        internal class ProcessedTrade
        {
            public double PnL { get; set; }
            public int EntryPrimaryBar { get; set; }
            public int DurationPrimaryBars { get; set; }
            public double MFE { get; set; }
            public double MAE { get; set; }
            public double EfficiencyScore { get; set; }
            /// <summary>
            /// Stored flags set by the writer; the tracker's Wins and Losses read IsWin, but its
            /// breakeven counts test PnL against DABreakEven and never read IsBreakeven.
            /// </summary>
            public bool IsWin { get; set; }
            public bool IsBreakeven { get; set; }
            public int Direction { get; set; } // +1 or -1 (or 0 for HOLD)
            public double EntryPrice { get; set; }
            public double ExitPrice { get; set; }
            public double PredictedChange { get; set; }
            public double atr { get; set; }
            public int banditAction { get; set; }
            public double Confidence { get; set; }

        }
        #endregion
        #region CLASS DAWinLossTracker
        internal class DAWinLossTracker
        {
            /// <summary>
            /// Zero threshold shared by every breakeven test below; with it a trade counts as
            /// breakeven only when its PnL is exactly 0, since Math.Abs(PnL) &lt;= 0 admits nothing
            /// else.
            /// </summary>
            const double DABreakEven = 0.0;
            // breakeven parameters
            public double BreakEvenPoints; // originally was DefaultAMIBreakEvenPoints, was renamed since it's also affected by dynamic atr
            public double TrailStopPoints; // originally was DefaultAMITrailStopPoints, was renamed since it's also affected by dynamic atr
            public double TrailStopIntervalPoints; // originally was DefaultAMITrailStopIntervalPoints, was renamed since it's also affected by dynamic atr
            /// <summary>
            /// Bar records keyed by int; readonly fixes the dictionary reference, but its entries
            /// can still change.
            /// </summary>
            private readonly Dictionary<int, BarObject> barObjects; // the indicator's bar objects
            /// <summary>
            /// A delegate taking thirteen arguments and returning a TradeOutcome; several
            /// neighbouring arguments share a type, so swapping them still compiles.
            /// </summary>
            private readonly Func<int, int, double, double, int, double, int, int, string, double, bool, double, double, TradeOutcome> getBothOutcomes;
            string _name;
            /// <summary>
            /// The private setter stops outside code from replacing the list, but callers can still
            /// add or remove log lines.
            /// </summary>
            public List<string> TradeLog { get; private set; } = new List<string>();

            public int MinBarsBeforeCheckingOutcome;
            public int MaxBarsToHoldTrade;		// number of primary bars to hold the trade before closing it
            private readonly List<TradeToProcess> pendingTrades = new List<TradeToProcess>();
            /// <summary>
            /// Public and readonly only as a reference, so outside code can add or remove entries,
            /// and every statistic below reflects the change on its next read.
            /// </summary>
            public readonly List<ProcessedTrade> completedTrades = new List<ProcessedTrade>();
            public Calibrator calibrator;
            private ContextualBandit bandit;
            FixedLengthQueueDouble EndOfBar_ATR;

            // Running stats:
            double cumulativePnL;
            double peakPnL;
            double maxDrawdown;
            // --Debugging vars
            public int TradeCountLong; // For debugging or logging
            public int TradeCountShort; // Counter for short trades

            // log file path for raw logging
            private readonly string tradeLogFilePath;
            private int lastCurrentBar = 0; 
            private int lastBias = 0; // 1 = bullish, -1 = bearish
            private readonly object lockObj;
            private int currentPosition = 0; // 0 = flat, 1 = long, -1 = short

            double _atr;
            int DAMaxTradeTimeMinutes;

            public DAWinLossTracker(Dictionary<int, BarObject> barObjects, Func<int, int, double, double, int, double, int, int, string, double, bool, double, double, TradeOutcome> getBothOutcomes, string tradeLogFilePath)
            {
                this.barObjects = barObjects;
                this.getBothOutcomes = getBothOutcomes;
                this.tradeLogFilePath = tradeLogFilePath;
                lockObj = new object();
            }

            // --- Custom metrics ---

            // Breakeven conversion opportunities:
            //    A "conversion opportunity" might be defined as a losing trade that lost 
            //    <= BreakEvenThreshold in absolute value. That means it might have been saved 
            //    if the trade had been lasting longer, for example.
            public int BreakevenConversionOpportunities
            {
                // With DABreakEven at 0 this counts non-winning trades whose PnL is exactly 0;
                // e.g. PnLs of -5, 0, 0 and +3 with IsWin false, false, false, true give 2.
                get
                {
                    // Example threshold: any loss that is <= DABreakEven 
                    return completedTrades.Count(t => !t.IsWin && Math.Abs(t.PnL) <= DABreakEven);
                }
            }

            // The #/% of those near-breakeven trades that actually became true wins.
            public int BreakevenConversions
            {
                get
                {
                    // Filters the same trades as BreakevenConversionOpportunities; each has PnL 0,
                    // which passes PnL >= 0, so this count always equals that one.
                    var nearBreakevenTrades = completedTrades
                        .Where(t => !t.IsWin && Math.Abs(t.PnL) <= DABreakEven)
                        .ToList();

                    // "Converted" = eventually had a final PnL >= breakeven threshold
                    return nearBreakevenTrades.Count(t => t.PnL >= DABreakEven);
                }
            }

            // The ratio of near-breakeven trades that converted:
            public double BreakevenConversionRate
            {
                get
                {
                    int opps = BreakevenConversionOpportunities;
                    // Returns 0 when there are no opportunities, which avoids dividing by zero;
                    // otherwise both counts are equal and the rate is 1.0.
                    return (opps == 0)
                        ? 0.0
                        : (double)BreakevenConversions / opps;
                }
            }

            // The total points or monetary value “saved” by these conversions:
            //    Summation of (PnL at final state) - (-BreakEvenPoints) for converted trades.
            public double TotalSavedLosses
            {
                get
                {
                    // For trades that lost <= threshold but eventually ended >= threshold,
                    // sum the difference from the threshold to final PnL, meaning how much 
                    // you “saved” by letting the trade run until it exceeded the threshold.
                    double saved = 0;
                    foreach (var t in completedTrades)
                    {
                        // The tests keep only non-winning trades with PnL exactly 0, and each adds
                        // 0 + |BreakEvenPoints|, the loss it was saved from.
                        if (!t.IsWin && Math.Abs(t.PnL) <= DABreakEven && t.PnL >= DABreakEven)
                        {
                            saved += (t.PnL + Math.Abs(BreakEvenPoints)); 
                        }
                    }
                    return saved;
                }
            }
            // Trades that are winners OR near-breakeven
            public double WinRateIncludingBreakeven
            {
                get
                {
                    // Example: 10 trades with 4 wins and 2 zero-PnL trades give (4 + 2) / 10 =
                    // 0.6; a trade flagged IsWin with PnL 0 adds to both counts.
                    if (TradeCount == 0) return 0;
                    int breakeven = Breakevens; // Trades within +breakevenThreshold or -breakevenThreshold
                    return (Wins + breakeven) / (double)TradeCount;
                }
            }
            // How many trades evaluated to the new definition of zero!
            public int Breakevens
            {
                get
                {
                    // Unlike BreakevenConversionOpportunities, this ignores IsWin and counts every
                    // trade whose PnL is exactly 0.
                    return completedTrades.Count(t => Math.Abs(t.PnL) <= DABreakEven);
                }
            }
            // How many trades are flagged as wins
            public int Wins
            {
                // Counts the IsWin flag, not the sign of PnL, so it matches positive PnL only as
                // far as the flag was set that way.
                get { return completedTrades.Count(t => t.IsWin); }
            }


            // How many trades are not flagged as wins (losing and breakeven trades)
            public int Losses
            {
                // The complement of Wins over the same list, so Wins + Losses always equals
                // TradeCount, and zero-PnL non-wins land here.
                get { return completedTrades.Count(t => !t.IsWin); }
            }

            // Number of trades overall
            public int TradeCount => completedTrades.Count;

            // Total Profit (Net P/L = sum of wins - sum of losses, 
            //    or sum of all PnL).
            public double TotalProfit
            {
                get { return completedTrades.Sum(t => t.PnL); }
            }
            public double ProfitSum
            {
                // Strict comparisons: a PnL of exactly 0 goes into neither ProfitSum nor LossSum,
                // and LossSum is zero or negative.
                get { return completedTrades.Where(t => t.PnL > 0).Sum(t => t.PnL); }
            }

            // The total of negative PnL trades:
            public double LossSum
            {
                get { return completedTrades.Where(t => t.PnL < 0).Sum(t => t.PnL); }
            }
            public double ProfitFactor
            {
                get
                {
                    double profitSum = ProfitSum;
                    double lossSum = Math.Abs(LossSum);
                    // Example: profits of 300 and losses of -150 give 300 / 150 = 2.0; with no
                    // losing PnL the result is +Infinity if there is any profit, else 0.
                    return (lossSum == 0) ? (profitSum > 0 ? double.PositiveInfinity : 0) : profitSum / lossSum;
                }
            }

            // Win Rate
            public double WinRate
            {
                get
                {
                    if (TradeCount == 0) return 0;
                    return (double)Wins / TradeCount;
                }
            }

            // --------------------------------------------------------
            // AvgDuration
            // ----------------------------------------------------------
            public double AvgDuration
            {
                get
                {
                    // Enumerable.Average throws InvalidOperationException on an empty sequence, so
                    // each average returns 0 first when no trades are complete.
                    if (TradeCount == 0) return 0;
                    return completedTrades.Average(t => t.DurationPrimaryBars);
                }
            }

            // ----------------------------------------------------------
            // AvgMFE
            // ----------------------------------------------------------
            public double AvgMFE
            {
                get
                {
                    if (TradeCount == 0) return 0;
                    return completedTrades.Average(t => t.MFE);
                }
            }

            // ----------------------------------------------------------
            // AvgMAE
            // ----------------------------------------------------------
            public double AvgMAE
            {
                get
                {
                    if (TradeCount == 0) return 0;
                    return completedTrades.Average(t => t.MAE);
                }
            }

            // ----------------------------------------------------------
            // AvgEfficiency => measure how effectively we capture a trade PnL relative to MFE
            // ----------------------------------------------------------
            public double AvgEfficiency
            {
                get
                {
                    if (TradeCount == 0) return 0;
                    return completedTrades.Average(t => t.EfficiencyScore);
                }
            }

            // Max Drawdown
            public double MaxDrawdown
            {
                // Returns the stored maxDrawdown field as is, unlike the other statistics, which
                // are derived from completedTrades on each read.
                get { return maxDrawdown; }
            }
        }
        #endregion

        #region CLASS TradeOutcome
        public partial class TradeOutcome
        {
            // Flag to check if this outcome was retrieved from cache
            public bool fromCache = false;
            public int barsToTarget { get; set; }       // # of bars needed to hit the target or max bars
            public int CloseBar { get; set; }           // Bar at which trade was closed
            public int OpenBar { get; set; }            // Bar at which trade was opened   
            public int LongResult { get; set; }         // -1 =short, +1 = long, 0 = hold
            public double Entry { get; set; }           // Entry price
            public int barsElapsed { get; set; }       // Bars elapsed since trade opened
            /// <summary>
            /// Nullable, so an unset value is null and can be told apart from a measured 0;
            /// LongMAEpts follows the same rule.
            /// </summary>
            public double? LongMAE { get; set; }     // Maximum Adverse Excursion for long trades
            public double? LongMAEpts { get; set; }  // Maximum Adverse Excursion in points for long trades
        }
        #endregion
    }
}
