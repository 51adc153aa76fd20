#pragma warning disable CA1001 // Types that own disposable fields should be disposable: ignore this for ninjascript

using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Core.Extra.TimeSeries;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.Cbi;
using NinjaTrader.Cbi.Connections;
using NinjaTrader.Core;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Vendor.MathNet.Numerics.Statistics;
using Math = System.Math;
using SharpDX;
using SharpDX.Direct2D1;
using NinjaTrader.NinjaScript.AddOns;
using NinjaTrader.NinjaScript.DrawingTools;

// This namespace holds Indicators in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class pelmeRel : Indicator, NinjaTrader.NinjaScript.AddOns.IProfileBarsAccessor
	{
		#region Divergence
		/// <summary>
		/// Master switch for the divergence markers. The properties that follow with a ↪ label are
		/// its filters, and their Order values of 20 to 38 place them directly beneath it in the
		/// grid.
		/// </summary>
		[Display(Name = "Show possible divergence markers", Description = "Places a DIV or D marker on the bar to show divergence", Order = 10, GroupName = "Trade aids - divergence algo")]
		public bool showDivergencelMarkers { get; set; }
		/// <summary>
		/// Range with a lower bound of 0 makes the property grid reject negative volumes. An int is
		/// used because volume here is a whole count, while the other filters are doubles.
		/// </summary>
		[Range(0, int.MaxValue), Display(Name = "  ↪ minimum volume", Description = "The minimum volume required to trigger the alert", Order = 20, GroupName = "Trade aids - divergence algo")]
		public int showDivergencelMinVolume { get; set; }
		/// <summary>
		/// Stored as a double percentage. The upper bound of int.MaxValue is applied to a double,
		/// so the grid only rejects negatives and does not cap the value at 100.
		/// </summary>
		[Range(0, int.MaxValue), Display(Name = "  ↪ minimum volume rank %", Description = "volume rank must exceed this value to trigger the alert", Order = 22, GroupName = "Trade aids - divergence algo")]
		public double showDivergencelMinVolumeRank { get; set; }
		/// <summary>
		/// Duration threshold in seconds, held as a double so that fractional seconds can be
		/// entered.
		/// </summary>
		[Range(0, int.MaxValue), Display(Name = "  ↪ minimum duration (secs)", Description = "The bar time must exceed this duration for the alert to be triggered", Order = 25, GroupName = "Trade aids - divergence algo")]
		public double showDivergencelMinDurationSeconds { get; set; }
		/// <summary>
		/// Percentage threshold with the same bounds as the other divergence filters: 0 or more,
		/// with no cap at 100.
		/// </summary>
		[Range(0, int.MaxValue), Display(Name = "  ↪ minimum bar completion %", Order = 30, Description = "Bar must be this % complete. Not supported on all bar types", GroupName = "Trade aids - divergence algo")]
		public double showDivergencelMinbarCompletion { get; set; }
		/// <summary>
		/// Range threshold counted in ticks but typed as double, so a fractional tick count is
		/// accepted.
		/// </summary>
		[Range(0, int.MaxValue), Display(Name = "  ↪ minimum range (ticks)", Order = 32, Description = "Bar must exceed this number of ticks in range for the alert to be triggered", GroupName = "Trade aids - divergence algo")]
		public double showDivergencelMinRange { get; set; }
		/// <summary>
		/// Percentage of the bar that the close must fall within, measured from the top or bottom.
		/// Like the other divergence percentages, only negatives are rejected.
		/// </summary>
		[Range(0, int.MaxValue), Display(Name = "  ↪ candle close in body %", Order = 35, Description = "The bar must close in the top/bottom X percent", GroupName = "Trade aids - divergence algo")]
		public double showDivergencelbarClosePercent { get; set; }
		/// <summary>
		/// Shares Order 35 with the close-in-body setting above. Which of the two the grid shows
		/// first therefore does not come from Order.
		/// </summary>
		[Range(0, int.MaxValue), Display(Name = "  ↪ candle body max size %", Order = 35, Description = "The maximum size in % of the candle body vs it's range", GroupName = "Trade aids - divergence algo")]
		public double showDivergencelbarBodyMaxSizePercent { get; set; }
		/// <summary>
		/// Tolerance for delta, with Order 38 placing it last among the divergence filters. It is a
		/// double with only a lower bound of 0.
		/// </summary>
		[Range(0, int.MaxValue), Display(Name = "  ↪ delta tolerance", Order = 38, Description = "The maximum wiggle room for delta vs ideal (allow more possibly marginal setups)", GroupName = "Trade aids - divergence algo")]
		public double showDivergencelbarDeltaTolerance { get; set; }
		#endregion

		#region grid props

		/// <summary>
		/// Pixel offset of the grid from the bottom of the panel. It has no Range attribute, unlike
		/// row height, so the grid puts no bound on it. NinjaScriptProperty makes it an indicator
		/// parameter.
		/// </summary>
		[Display(Name = "Margin from bottom of chart", Description = "The number of pixels offset from the bottom of the chart to place the grid", Order = 20, GroupName = "Data grid"), NinjaScriptProperty]
		public int DataGridBtmMargin { get; set; }
		/// <summary>
		/// Bar-width threshold in pixels below which grid text is hidden. Range rejects negatives.
		/// </summary>
		[Range(0, int.MaxValue), Display(Name = "Min grid width for text", Description = "The minimum bar width to show text in the grid (hides text when you squish up the bars)", Order = 30, GroupName = "Data grid"), NinjaScriptProperty]
		public int DataGridMinTextWidth { get; set; }


		/// <summary>
		/// Pixel height of each grid row. With Order 30 it shares a slot with the minimum text
		/// width setting above.
		/// </summary>
		[Display(Name = "Data grid row height", Description = "The per row grid height in pixels", Order = 30, GroupName = "Data grid"), NinjaScriptProperty, Range(0, int.MaxValue)]
		public int DataGridRowHeight { get; set; }


		/// <summary>
		/// Stroke is NinjaTrader's bundle of brush, dash style and width. Three separate strokes
		/// give the neutral, positive and negative colours.
		/// </summary>
		[Display(Name = "Grid / text Colour", Description = "Grid colour", Order = 60, GroupName = "Data grid")]
		public Stroke GridColour { get; set; }
		/// <summary>
		/// Stroke used for positive values, paired with the negative stroke below.
		/// </summary>
		[Display(Name = "Positive Grid / text Colour", Description = "Grid colour", Order = 70, GroupName = "Data grid")]
		public Stroke GridColourPositive { get; set; }
		[Display(Name = "Negative Grid / text Colour", Description = "Grid colour", Order = 80, GroupName = "Data grid")]
		public Stroke GridColourNegative { get; set; }

		/// <summary>
		/// Stroke for the volume fill. It is held as a Stroke rather than a Brush, like the grid
		/// colours.
		/// </summary>
		[Display(Name = "Volume Colour", Description = "Volume fill colour", Order = 100, GroupName = "Data grid")]
		public Stroke VolumeColour { get; set; }

		/// <summary>
		/// Order 1900 places the delta row after the cumulative delta block (1000–1120) and the
		/// volume block (1170–1490), even though it is declared before them.
		/// </summary>
		[Display(Name = "Show Delta", Order = 1900, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showDeltaInGrid { get; set; }


		/// <summary>
		/// Order 1902 puts this option after the ↪ threshold at 1901. That threshold therefore
		/// appears between Show Delta and this option, not under this option.
		/// </summary>
		[Display(Name = "Show bucketed delta", Description = "Splits volume deltas into 4 buckets, to separate dynamic buckets for retail, large, and institutional orders. 'Reconstruct tape' & Time & Sales must be enabled", Order = 1902, GroupName = "Data grid")]
		public bool showDeltaBucketsInGrid { get; set; }


		/// <summary>
		/// Float threshold with no Range attribute, so negative values are accepted by the grid.
		/// </summary>
		[Display(Name = " ↪ do not colour values below", Description = "Do not colour values below this", Order = 1901, GroupName = "Data grid")]
		public float showDeltaInGridDNCVB { get; set; }


		[Display(Name = "Show Delta MAX", Order = 1905, GroupName = "Data grid")]
		public bool showDeltaMaxInGrid { get; set; }

		[Display(Name = "Show Delta MIN", Order = 1906, GroupName = "Data grid")]
		public bool showDeltaMinInGrid { get; set; }

		[Display(Name = "Show Delta Finish", Order = 1907, GroupName = "Data grid")]
		public bool showDeltaFinishInGrid { get; set; }


		/// <summary>
		/// Rank row toggle. NinjaScriptProperty makes it a parameter, while the Max, Min and Finish
		/// toggles above are not.
		/// </summary>
		[Display(Name = "Show Delta Rank", Description = "Delta rank is a calculated value that shows the level of this bars delta in proportion to other recent bars", Order = 1910, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showDeltaInGridRank { get; set; }

		/// <summary>
		/// Threshold for the rank row's colouring, at Order 1911 directly under its parent. Like
		/// the delta threshold, it is an unbounded float.
		/// </summary>
		[Display(Name = " ↪ do not colour values below", Description = "Do not colour values below this", Order = 1911, GroupName = "Data grid")]
		public float showDeltaInGridRankDNSVB { get; set; }

		#region algo bars CV1
		/// <summary>
		/// Grid toggle at Order 1915, between the delta rank threshold and the overall bias row.
		/// </summary>
		[Display(Name = "Show AlgoBars CustomValue1", Order = 1915, GroupName = "Data grid")]
		public bool showABCV1 { get; set; }
		#endregion

		[Display(Name = "Show expert overall bias", Order = 1919, GroupName = "Data grid")]
		public bool showExpBInGrid { get; set; }

		/// <summary>
		/// DA row toggle. Its ↪ debug option (1921) and candle option (1922) follow it by Order.
		/// </summary>
		[Display(Name = "Show DA", Order = 1920, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showDAInGrid { get; set; }


		[Display(Name = " ↪ debug", Order = 1921, GroupName = "Data grid")]
		public bool showDAdebugInGrid { get; set; }


		/// <summary>
		/// The attributes are split across two lines here, which has the same effect as listing
		/// them in one bracket.
		/// </summary>
		[Display(Name = "Show DA as candle above grid", Order = 1922, GroupName = "Data grid")]
		[NinjaScriptProperty]
		public bool showDAInGridasCandleAboveGrid { get; set; }


		/// <summary>
		/// Order 1930 places this threshold after the DA candle option at 1922, not after the rank
		/// row it is named for, because the grid sorts by Order rather than by name. It is a
		/// double, unlike the float thresholds elsewhere.
		/// </summary>
		[Display(Name = "  ↪ do not colour values below", Description = "Do not colour insignificant volumes < this number", Order = 1930, GroupName = "Data grid")]
		public double showDeltaInGridRankDNCBValue { get; set; }


		[Display(Name = "Show delta levels balance", Order = 1932, Description = "The balance of tick levels with positive/negative delta in the bar", GroupName = "Data grid"), NinjaScriptProperty]
		public bool showDeltaLevelsBalanceInGrid { get; set; }


		/// <summary>
		/// Delta candle settings use Orders 3000–3602, so they sort to the end of the Data grid
		/// group.
		/// </summary>
		[Display(Name = "Delta candles Show above grid", Order = 3000, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showDeltaCandlesAboveGrid { get; set; }
		/// <summary>
		/// Shares Order 3005 with the width multiplier below.
		/// </summary>
		[Display(Name = "Delta candles (block trades) show above grid", Order = 3005, GroupName = "Data grid")]
		public bool showDeltaCandlesBlockTradesAboveGrid { get; set; }

		/// <summary>
		/// Float multiplier with no Range, so values above 1 or below 0 pass the grid unchecked.
		/// </summary>
		[Display(Name = "Data grid candles width multiplier", Description = "Can be used to make the width of the candles smaller, adding space, if prefered, e.g. 0.80 for 80%", Order = 3005, GroupName = "Data grid"), NinjaScriptProperty]
		public float showDeltaCandlesWidthMultiplier { get; set; }
		[Display(Name = "  ↪ vary opacity with delta strength", Order = 3020, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showDeltaCandlesAboveGridVaryOpacity { get; set; }

		/// <summary>
		/// Range(0, 999) caps the wick width; 0 is an accepted value.
		/// </summary>
		[Range(0, 999), NinjaScriptProperty]
		[Display(Name = "  ↪ wick width for candles", Order = 3100, GroupName = "Data grid")]
		public int showDeltaCandlesAboveGridWickWidth { get; set; }

		/// <summary>
		/// Chooses the candle scale, raw delta or delta as a percent of volume. It is a parameter
		/// through NinjaScriptProperty.
		/// </summary>
		[Display(Name = "Delta candles Show as delta % of volume", Order = 3200, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showDeltaCandlesAboveGridAsPerc { get; set; }
		/// <summary>
		/// Range(1, 100) keeps the height at 1% or more of the panel, so it can never be set to 0.
		/// </summary>
		[Display(Name = "Delta candles Max bar height (%)", Description = "Set maximum delta candle bar to percentage of chart panel", Order = 3300, GroupName = "Data grid"), Range(1, 100), NinjaScriptProperty]
		public int showDeltaCandlesAboveGridBarHeight { get; set; }

		/// <summary>
		/// An int count of bars with a lower bound of 0, the value the description gives as
		/// disabled.
		/// </summary>
		[Range(0, int.MaxValue), Display(Name = "Delta candles Cumulative Bars Mode", Order = 3400, GroupName = "Data grid", Description = "Agregates the last x bars delta, for a histogram oscillator type perspective. 0 is disabled (default)")]
		public int CumulativeBarsMode { get; set; }

		/// <summary>
		/// Candle display toggle. It has no NinjaScriptProperty, so it is not an indicator
		/// parameter.
		/// </summary>
		[Display(Name = "Delta candles show as change from last bar", Order = 3500, GroupName = "Data grid", Description = "Plots only the change in delta vs the last single bar delta")]
		public bool DeltaCandlesShowaschangefromLastbar { get; set; }

		/// <summary>
		/// Line toggle whose ↪ width (3601) and style (3602) options follow it in the grid.
		/// </summary>
		[Display(Name = "Show MAX line (priceline) for delta candles", Order = 3600, GroupName = "Data grid", Description = "Plots a line for the MAX of the current lookback period")]
		public bool DeltaCandlesShowPriceLine { get; set; }

		/// <summary>
		/// Width given as a percent in 0–100, held as a float. The Range bounds are ints applied to
		/// a float property.
		/// </summary>
		[Range(0, 100)]
		[Display(Name = "  ↪ line width (%)", Order = 3601, GroupName = "Data grid", Description = "Plots a line for the MAX of the current lookback period")]
		public float DeltaCandlesShowPriceLineLineWidth { get; set; }

		/// <summary>
		/// Stroke for the max line. It sits at Order 3602, last in the Data grid group.
		/// </summary>
		[Display(Name = "  ↪ line style", Order = 3602, GroupName = "Data grid", Description = "Plots a line for the MAX of the current lookback period")]
		public Stroke DeltaCandlesShowPriceLineStroke { get; set; }

		/// <summary>
		/// Grid row toggle that is separate from the candle toggle below; the two can be enabled
		/// independently.
		/// </summary>
		[Display(Name = "Show max pace of tape", Description = "Show the MAX POT number in the gridf - Enabling POT has a performance implication", Order = 2450, GroupName = "Data grid")]
		public bool ShowMaxPOTInGrid { get; set; }


		[Display(Name = "Show max pace of tape as candle above grid", Order = 2470, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showPaceOfTapeCandlesAboveGrid { get; set; }
		/// <summary>
		/// Range(0, 100) caps the pace-of-tape window at 100 seconds, and 0 is allowed.
		/// </summary>
		[Range(0, 100), Display(Name = "  ↪ pace of tape duration (seconds)", Order = 2500, GroupName = "Data grid", Description = "The time period To calculate POT over. Set to 0 if unused - Enabling POT has a performance implication")]
		public int DataGridPaceOfTapeseconds { get; set; }
		/// <summary>
		/// XmlIgnore stops XmlSerializer from writing this Brush. When settings are saved, the
		/// hidden string property below is the one of the pair that is written.
		/// </summary>
		[Display(Name = "  ↪ colour (grid shading)", Order = 2510, GroupName = "Data grid", Description = "Background shading for POT"), XmlIgnore]
		public System.Windows.Media.Brush DataGridPaceOfTapesecondsBrush { get; set; }
		/// <summary>
		/// Browsable(false) hides this from the property grid, but it stays a public read/write
		/// property, so XmlSerializer still includes it.
		/// </summary>
		[Browsable(false)]
		public string DataGridPaceOfTapesecondsBrushSerialize
		{
			get { return Serialize.BrushToString(DataGridPaceOfTapesecondsBrush); }
			set { DataGridPaceOfTapesecondsBrush = Serialize.StringToBrush(value); }
		}

		/// <summary>
		/// Toggle with no NinjaScriptProperty, unlike the candle variant below.
		/// </summary>
		[Display(Name = "Show pulling/stacking delta in grid", Description = "Level II tracking/Market depth must be enabled. Realtime-Only", Order = 2650, GroupName = "Data grid")]
		public bool ShowPSDeltaInGrid { get; set; }

		[Display(Name = "Show pulling/stacking delta as candle above grid", Order = 2700, GroupName = "Data grid"), NinjaScriptProperty]
		public bool ShowPSDeltaCandlesAboveGrid { get; set; }

		/// <summary>
		/// Order 1000 makes cumulative delta the first group of rows listed under Data grid.
		/// </summary>
		[Display(Name = "Show Cumulative Delta", Order = 1000, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showCumDeltaInGrid { get; set; }
		/// <summary>
		/// Reset toggle, a parameter through NinjaScriptProperty, listed directly under its parent
		/// at 1010.
		/// </summary>
		[Display(Name = "  ↪ reset on new session", Order = 1010, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showCumDeltaResetOnNewSession { get; set; }

		/// <summary>
		/// Momentum background toggle, followed by its ↪ chart-background option at 1030 and its
		/// period at 1040.
		/// </summary>
		[Display(Name = "Show Cumulative Delta background as momentum", Order = 1020, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showCumDeltaInGridAsMomentum { get; set; }

		[Display(Name = "  ↪ use to set chart background colour", Order = 1030, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showCumDeltaInGridAsMomentumBC { get; set; }

		/// <summary>
		/// Period with only a lower bound, so 0 passes validation, unlike the average periods
		/// below, which require at least 3.
		/// </summary>
		[Display(Name = "Cumulative Delta momentum period", Order = 1040, GroupName = "Data grid"), Range(0, int.MaxValue), NinjaScriptProperty]
		public int showCumDeltaInGridAsMomentumPeriod { get; set; }

		[Display(Name = "Show Cumulative Delta average 1", Order = 1060, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showCumDeltaInGridAvg1 { get; set; }

		[Display(Name = "  ↪ use to set chart background colour", Order = 1080, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showCumDeltaInGridAvgBC { get; set; }

		/// <summary>
		/// Range(3, 254) bounds the first average period; the second period uses the same bounds.
		/// </summary>
		[Display(Name = "Cumulative Delta average period 1", Order = 1100, GroupName = "Data grid"), NinjaScriptProperty, Range(3, 254)]
		public int showCumDeltaInGridAvgPeriod1 { get; set; }

		[Display(Name = "Show Cumulative Delta average 2", Order = 1110, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showCumDeltaInGridAvg2 { get; set; }

		[Display(Name = "Cumulative Delta average period 2", Order = 1120, GroupName = "Data grid"), NinjaScriptProperty, Range(3, 254)]
		public int showCumDeltaInGridAvgPeriod2 { get; set; }

		/// <summary>
		/// VFI row toggle at Order 1196, between ticks (1180) and on balance volume (1200).
		/// </summary>
		[Display(Name = "Show VFI", Description = "Show volume flow index (obtador) in grid", Order = 1196, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showVFIInGrid { get; set; }


		[Display(Name = "Show on balance volume", Order = 1200, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showOnBalanceVolumeInGrid { get; set; }

		/// <summary>
		/// Range(0f, 1) means opacity is a fraction from 0 to 1, not a percent. For example, 0.25
		/// is valid and 25 is rejected.
		/// </summary>
		[Display(Name = "  ↪ minimum opacity", Order = 1201, GroupName = "Data grid")]
		[Range(0f, 1)]
		public float showOnBalanceVolumeInGridMinOpacity { get; set; }

		/// <summary>
		/// Range(0, 200) bounds the average length, and 0 is accepted. Its Order of 1210 puts it
		/// before the average toggle at 1220, even though it configures that toggle.
		/// </summary>
		[Display(Name = "  ↪ average#1 length", Order = 1210, GroupName = "Data grid"), NinjaScriptProperty]
		[Range(0, 200)]
		public int showOnBalanceVolumeInGridsma1len { get; set; }

		[Display(Name = "Show on balance volume average", Order = 1220, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showOnBalanceVolumeInGridsma1 { get; set; }

		/// <summary>
		/// Order 1170 lists volume after the cumulative delta averages (up to 1120) but before
		/// ticks and VFI.
		/// </summary>
		[Display(Name = "Show volume", Order = 1170, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showVolumeInGrid { get; set; }


		[Display(Name = "Show bucketed volume", Description = "Splits volumes into 4 buckets, to separate dynamic buckets for retail, large, and institutional orders. 'Reconstruct tape' & Time & Sales must be enabled", Order = 1172, GroupName = "Data grid")]
		public bool showVolumeBucketsInGrid { get; set; }


		[Display(Name = "Show ticks", Order = 1180, GroupName = "Data grid")]
		public bool showTicksInGrid { get; set; }

		/// <summary>
		/// Order 1280 places the rank row after on balance volume (1200–1220).
		/// </summary>
		[Display(Name = "Show volume rank", Description = "Volume rank is a calculated value that shows the level of this bars volume in proportion to other recent bars", Order = 1280, GroupName = "Data grid")]
		public bool showVolumeInGridRank { get; set; }

		[Display(Name = " ↪ do not colour values below", Description = "Do not colour values below this", Order = 1281, GroupName = "Data grid")]
		public float showVolumeInGridRankDNCVB { get; set; }


		/// <summary>
		/// Relative volume toggle, with its unbounded float threshold at 1286.
		/// </summary>
		[Display(Name = "Show relative volume", Description = "Show the volume relative to the prior days current time period", Order = 1285, GroupName = "Data grid")]
		public bool showRelativeVolumeInGrid { get; set; }

		[Display(Name = " ↪ do not colour values below", Description = "Do not colour values below this", Order = 1286, GroupName = "Data grid")]
		public float showRelativeVolumeInGridDNCVB { get; set; }


		/// <summary>
		/// Toggle at Order 1300. NinjaScriptProperty makes it a parameter.
		/// </summary>
		[Display(Name = "Show block trade count", Description = "Shows the number of detected blocks and the max number of buys/sell per second", Order = 1300, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showBlocktradecountInGrid { get; set; }


		/// <summary>
		/// Order 1490 makes average trade size the last row before the delta rows that start at
		/// 1900.
		/// </summary>
		[Display(Name = "Show average trade size", Order = 1490, GroupName = "Data grid"), NinjaScriptProperty]
		public bool showATSInGrid { get; set; }


		#endregion
	}
}
#pragma warning restore CA1001 // Types that own disposable fields should be disposable
