/*
 * Lists the statistics a trade-stats optimisation can target, from total ticks and win rate to MFE
 * and MAE.
 */
using System.Xml.Serialization;

using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.AddOns;
using NinjaTrader.Gui.NinjaScript;

public enum TradeStatOptimisationTypes
{
    TotalTicks,
    R,
    WINRATE,
    MFE,
    MFEAvg,
    MAE,
    MAEAvg
}
