/*
 * Declares shared types for a profile-bars chart package: enums for candle styles, profile data
 * resolution, profile kinds, a flow cursor kind and a time-or-price sort key; an interface that
 * returns one double per plot kind and bar index; and pelmeRelCommon, whose static dictionaries
 * let separate instances share gauge values and accessors by string key. The generated region
 * declares array fields on the partial Indicator base and one field on the partial Strategy base.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics. CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Chart.Dom;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators;
using NinjaTrader.NinjaScript.Strategies;
using NinjaTrader.NinjaScript.ChartStyles;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.AddOns;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;

#endregion

/// <summary>
/// Each member carries an explicit number, so adding or reordering members leaves the stored
/// integer of the others unchanged; the same holds for the enums below.
/// </summary>
public enum BarCandleTypes
{
    Traditional = 0,
    Traditional_Hollow = 1,
    OHLC = 2,
    Box = 3,
    VolumeBubbles = 4,
}

public enum BarProfileDataResolution
{
    Minute = 0,
    Tick = 1,
}

public enum BarProfileTypes
{
    Volume = 0,
    Tick = 1,
    Delta = 2,
}

public enum FlowCursorType
{
    Delta = 0,
}

internal enum SortKey
{
    Time = 0,
    Price = 1,
}

namespace NinjaTrader.NinjaScript.AddOns
{
    /// <summary>
    /// Lets a caller read one plot value for one bar through a single method; the plot kind picks
    /// the quantity and barIndex picks the bar.
    /// </summary>
    public interface IProfileBarsAccessor
    {
        double GetValue(obtadorPBPlotType type, int barIndex);
    }

    /// <summary>
    /// Numbers run without gaps from 0 to 28, so any int in that range casts to a member; any other
    /// int casts to an unnamed value that matches no member.
    /// </summary>
    public enum obtadorPBPlotType
    {
        cumulativeDelta = 0,
        close = 1,
        onBalanceVolume = 2,
        onBalanceVolumeAvg1 = 3,
        cotHigh = 4,
        cotLow = 5,
        volumeRank = 6,
        deltaImbalancePercent = 7,
        delta = 8,
        cumulativeDeltafiltered = 9,
        buyVolume = 10,
        sellVolume = 11,
        totalVolume = 12,
        relativeVolume = 13,
        volumeRatio = 14,
        deltaPercent = 15,
        deltaMax = 16,
        deltaMin = 17,
        deltaPR = 18,
        poc = 19,
        vah = 20,
        val = 21,
        vwap = 22,
        sessionVwap = 23,
        imbalanceUpVolume = 24,
        imbalanceDownVolume = 25,
        VFI = 26,
        TBSs = 27,
        TBSb = 28,
    }

    public class pelmeRelCommon
    {
        /// <summary>
        /// Public mutable fields with no validation; as a class, a dictionary entry hands out a
        /// reference, so changes made through it are seen by every reader of that entry.
        /// </summary>
        public class Gauges
        {
            public double buyV, sellV;
            public double buyT, sellT;
            public double OBV, OBVAvg1;	// OnBalanceVolume
            public double MaxOBV, _MAXvolume;
            public DateTime lastUpdate;
        }
        /// <summary>
        /// Static and readonly: one dictionary per process shared by all instances, and only the
        /// reference is fixed, so entries can still be added and removed; a plain Dictionary needs
        /// outside locking if it is written from several threads.
        /// </summary>
        static public readonly Dictionary<string, Gauges> GaugesLive = new Dictionary<string, Gauges>();
        
        private static readonly Dictionary<string, IProfileBarsAccessor> dicAccesors = new Dictionary<string, IProfileBarsAccessor>();

        /// <summary>
        /// Keeps the accessor under key, replacing any earlier one; a null accessor removes the key.
        /// </summary>
        public static void SetAccessor(string key, IProfileBarsAccessor accessor)
        {
            lock (dicAccesors)
            {
                if (accessor == null)
                    dicAccesors.Remove(key);
                else
                    dicAccesors[key] = accessor;
            }
        }

        /// <summary>
        /// The accessor kept under key, or null when none is.
        /// </summary>
        public static IProfileBarsAccessor GetAccessor(string key)
        {
            lock (dicAccesors)
            {
                IProfileBarsAccessor accessor;
                return key != null && dicAccesors.TryGetValue(key, out accessor) ? accessor : null;
            }
        }
    }
}

#region NinjaScript generated code. Neither change nor remove.

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// One array field per indicator type, declared on the partial Indicator base so every
		/// indicator inherits them.
		/// </summary>
		private WoodiesCCI[] cacheWoodiesCCI;
		private WoodiesPivots[] cacheWoodiesPivots;
		private WisemanAlligator[] cacheWisemanAlligator;
		private WisemanAwesomeOscillator[] cacheWisemanAwesomeOscillator;
		private WisemanFractal[] cacheWisemanFractal;
		private OrderFlowCumulativeDelta[] cacheOrderFlowCumulativeDelta;
		private OrderFlowMarketDepthMap[] cacheOrderFlowMarketDepthMap;
		private OrderFlowVWAP[] cacheOrderFlowVWAP;
		private OrderFlowTradeDetector[] cacheOrderFlowTradeDetector;
		private pelmeRel[] cachepelmeRel;
		private pelmeRelGauges[] cachepelmeRelGauges;
		private pelmeRelPlots[] cachepelmeRelPlots;
		private obtadorATRfast[] cachepjsATRfast;
		private GMA[] cacheGMA;
		private VMA[] cacheVMA;
		private HMA[] cacheHMA;
		private CCI[] cacheCCI;
		private Bollinger[] cacheBollinger;
		private RSI[] cacheRSI;
		private DonchianChannel[] cacheDonchianChannel;
		private CMO[] cacheCMO;
		private WMA[] cacheWMA;
		private StdDev[] cacheStdDev;
		private MAX[] cacheMAX;
		private MIN[] cacheMIN;
		private SMA[] cacheSMA;
		private PPO[] cachePPO;
		private ADX[] cacheADX;
		private EMA[] cacheEMA;
		private SUM[] cacheSUM;
	}
}

namespace NinjaTrader.NinjaScript.Strategies
{
	public partial class Strategy : NinjaTrader.Gui.NinjaScript.StrategyRenderBase
	{
		private NinjaTrader.NinjaScript.Indicators.Indicator cacheIndicator;
	}
}

#endregion
