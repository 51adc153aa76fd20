/*
 * Holds the user-editable settings of the pelmeRel indicator: profile appearance, the per-bar data
 * block, candle fallback, data and performance options, and per-level imbalance options. Each
 * property appears in the NinjaTrader property grid under its Display GroupName, sorted by Order,
 * with Range limiting what the grid accepts. Properties tagged NinjaScriptPropertyAttribute become
 * indicator input parameters. The others are ordinary settings. Each Brush property is excluded
 * from XML and paired with a hidden string property. That string property converts the brush to
 * and from text so it can be saved in workspaces and templates.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript.AddOns;
using static NinjaTrader.NinjaScript.AddOns.pelmeRelCommon;
using System.Linq;
using SharpDX;
#endregion


//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators 
{
	/// <summary>
	/// This indicator plots profile bars in your chart that displays a bar chart along the y-axis representing a net volume at a given price
	/// </summary>
	public partial class pelmeRel : Indicator, IProfileBarsAccessor
	{
		#region Properties
		/// <summary>
		/// A Gui.Stroke groups a colour, dash style and width into one setting. Order 260 lists it
		/// after the other appearance entries.
		/// </summary>
		[Display(Name="Price marker style", Description="", Order = 260, GroupName = "Profiles - appearance")]
		public Gui.Stroke showPriceMarkerForCurrentPriceColour {get;set;}
		
		/// <summary>
		/// Paired with BorderColourDn below as two separate strokes. Orders 110 and 120 keep them
		/// next to each other in the grid.
		/// </summary>
		[Display(Name="Border Colour Up", Description="price level cell border colour", Order = 110, GroupName = "Profiles - appearance")]
		public Gui.Stroke BorderColourUp {get;set;}
		
		[Display(Name="Border Colour Down", Description="price level cell border colour", Order = 120, GroupName = "Profiles - appearance")]
		public Gui.Stroke BorderColourDn {get;set;}
		
		/// <summary>
		/// A plain toggle; the opacity setting that follows uses an arrow-indented name so it reads
		/// as a sub-option of this one.
		/// </summary>
		[Display(Name="Border around dominant side", Description="Shares one side of the profile/draws a rectangle highlighting the dominant (delta) side", Order = 130, GroupName = "Profiles - appearance")]
		public bool dominantBorderOn {get;set;}
		
		/// <summary>
		/// Uses a 0–100 integer scale, unlike DataBlockOpacity, which takes a 0–1 float. Per its
		/// Description, 0 turns the fill off.
		/// </summary>
		[Range(0,100)]
		[Display(Name="  ↪ fill opacity", Description="0 disables fill", Order = 140, GroupName = "Profiles - appearance")]
		public int dominantBorderOnOpacity {get;set;}
		
		/// <summary>
		/// Order 0 places this master toggle at the top of the data block group, ahead of the Order
		/// 1 and Order 3 settings.
		/// </summary>
		[Display(Name="Show data block", Description="Enables a per bar data block which will show above/below the bar and contains various per bar information from the data grid", Order = 0, GroupName = "Profiles - data block")]
		public bool DataBlockdominantBorderShowAboveBelowBar {get;set;}
		
		/// <summary>
		/// The label strings have no Range and no NinjaScriptPropertyAttribute, so the grid accepts
		/// any text and they are not input parameters.
		/// </summary>
		[Display(Name="Label - Delta", Order = 500, GroupName = "Profiles - data block")]
		public string DataBlockLabelDelta {get;set;}
		
		[Display(Name="Label - Volume ratio", Order = 510, GroupName = "Profiles - data block")]
		public string DataBlockLabelVR {get;set;}
		
		[Display(Name="Label - Volume", Order = 520, GroupName = "Profiles - data block")]
		public string DataBlockLabelVolume {get;set;}
		
		/// <summary>
		/// Per its Description, 2,343 would be shown as 2.3k when this is on.
		/// </summary>
		[Display(Name="Reduce numbers", Description="Reduce numbers in the data block where possible. e.g. 2,343 becomes 2.3k", Order = 1, GroupName = "Profiles - data block")]
		public bool DBReduceNumbers {get;set;}
		
		/// <summary>
		/// NinjaScriptPropertyAttribute makes this an indicator input parameter. Range allows zero
		/// but rejects negative heights.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Range(0, int.MaxValue)]
		[Display(Name="Data grid row height", Order = 3, GroupName = "Profiles - data block")]
		public int DataBlockRowHeight{get;set;}
		
		/// <summary>
		/// Per its Description, this is a bar width threshold below which text is not drawn. Range
		/// allows zero.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Range(0, int.MaxValue)]
		[Display(Name="Min grid width for text", Description="The min bar width below which text will not be displayed", Order = 3, GroupName = "Profiles - data block")]
		public int DataBlockMinTextWidth{get;set;}
		
		/// <summary>
		/// Chooses placement from buy/sell pressure, as opposed to a fixed side, according to its
		/// Description.
		/// </summary>
		[Display(Name="Sell pressure on top, buy below", Description="Places the data block above/below the bar, depending on buy/sekll pressure", Order = 157, GroupName = "Profiles - data block")]
		public bool DataBlockShowAboveBelowBarSellOTBuyBelow {get;set;}
		
		/// <summary>
		/// The show toggles run from Order 200 to 250. The opacity settings at 221 and 240 sit
		/// between them, so they appear under the power meter toggle.
		/// </summary>
		[Display(Name="Show delta", Description="Per bar delta number", Order = 200, GroupName = "Profiles - data block")]
		public bool DataBlockShowDelta {get;set;}
		
		/// <summary>
		/// Shares the delta Description text but is a separate flag, Order 205.
		/// </summary>
		[Display(Name="Show delta % split", Description="Per bar delta number", Order = 205, GroupName = "Profiles - data block")]
		public bool DataBlockShowDeltaPercentSplit {get;set;}
		
		[Display(Name="Show volume ratio", Description="Per bar volume ratio from the data grid", Order = 210, GroupName = "Profiles - data block")]
		public bool DataBlockShowVolumeRatio {get;set;}
		
		[Display(Name="Show delta power meter", Description="Shows a dynamic power meter showing the relative strength of the delta verses other recent bars", Order = 220, GroupName = "Profiles - data block")]
		public bool DataBlockShowDeltaPowerMeter {get;set;}
	
		/// <summary>
		/// A fraction between 0 and 1, where 0.5 is half opacity. Per its Description, 0 removes
		/// the block entirely.
		/// </summary>
		[Display(Name=" ↪ block opacity", Description="Colour background of delta blocks. Set to 0 to remove the block", Order = 221, GroupName = "Profiles - data block")]
		[Range(0,1)]
		public float DataBlockOpacity {get;set;}
		
		/// <summary>
		/// Per its Description, block opacity is varied with the delta level.
		/// </summary>
		[Display(Name="  ↪ vary opacity of block", Description="varies the opacity in occurance with the level of delta", Order = 240, GroupName = "Profiles - data block")]
		public bool DataBlockShowDeltaVaryOpacity {get;set;}
		
		[Display(Name="Show volume", Description="The per bar volumes", Order = 250, GroupName = "Profiles - data block")]
		public bool DataBlockShowVolume {get;set;}
		
		/// <summary>
		/// Has no Range, so negative pixel offsets are accepted. Order 1557 puts it last in the
		/// data block group.
		/// </summary>
		[Display(Name="Block pixel offset", Description="a pixel adjustment for the distance from the high/low", Order = 1557, GroupName = "Profiles - data block")]
		public int DataBlockPixelOffset {get;set;}
		
		/// <summary>
		/// A minimum body width. Range allows zero and rejects negative values.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Range(0, int.MaxValue)]
		[Display(Name="Candle width", Description="The minimum body width of the profile candle", Order = 160, GroupName = "Profiles")]
		public int MinCandleWidth
		{ get; set; }
		
		/// <summary>
		/// Per its Description, the gap equals CandleWidth times this multiplier. For example, a
		/// width of 4 and a multiplier of 1.5 give a gap of 6, and 0 gives no gap.
		/// </summary>
		[Range(0, int.MaxValue)]
		[Display(Name="Candle buffer space multiplier", Description="The width between columns and the candle (CandleWidth * Multilier). Set to zero for no space.", Order = 165, GroupName = "Profiles")]
		[NinjaScriptPropertyAttribute]
		public float MinCandleWidthBufferSpaceMultiplier
		{ get; set; }
		
		/// <summary>
		/// Uses the Boolean type name, which is the same type as bool.
		/// </summary>
		[Display(Name="Hollow candles", Description="Do not fill candle with colour", Order = 170, GroupName = "Profiles")]
		public Boolean ProfileHollowCandles
		{ get; set; }
		
		/// <summary>
		/// Per its Description, levels whose volume/delta is below this value are not drawn, so 0
		/// filters nothing out.
		/// </summary>
		[Range(0, int.MaxValue)]
		[NinjaScriptPropertyAttribute]
		[Display(Name="Filter values lower than", Description="Profile level will not be drawn if the volume/delta is below this size", Order = 175, GroupName = "Profiles")]
		public int ProfileMinLevelValue
		{ get; set; }
	
		/// <summary>
		/// A double whose upper bound is int.MaxValue. Order 7 places it before the candle settings
		/// in the Profiles group.
		/// </summary>
		[Range(0, int.MaxValue)]
		[NinjaScriptPropertyAttribute]
		[Display(Name="  ↪ bar width Multiplier", Order = 7, Description="Modifies max width on high/low volume to allow smaller/larger bar sizes on different instrument volumes", GroupName="Profiles")]
		public double BWmultiplier
		{ get;set; }
		
		/// <summary>
		/// Per its Description, bars narrower than this value are drawn as candles instead of
		/// profiles. Range allows zero.
		/// </summary>
		[Display(Name="Change to candle mode under X width", Order=2, Description="Reverts to drawing candles instead of profiles when the bar width falls below this value", GroupName="Candles")]
		[Range(0, int.MaxValue)]
		[NinjaScriptPropertyAttribute]
		public int DegradeToCandlesUnder
		{ get; set; }
		
		/// <summary>
		/// The choices come from the BarCandleTypes enum.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Display(Name="Candle type", Order=3, Description="The candle type to use in candle fallback mode", GroupName="Candles")]
		public BarCandleTypes DegradeToCandlesUnderCandleMode
		{ get; set; }

		/// <summary>
		/// Belongs to the Candles group and is an input parameter, like the other two candle
		/// settings.
		/// </summary>
		[Display(Name="mark vPOCs in candles", Order=10, Description="Marks the POC's in candles mode", GroupName="Candles")]
		[NinjaScriptPropertyAttribute]
		public bool MarkPOCsInCandleMode
		{ get; set; }
		
		/// <summary>
		/// Order 1 lists it first in the Data group.
		/// </summary>
		[Display(Name="Use tick replay", Description="Tick replay is not recommended. This option is for compatibility only", Order=1, GroupName="Data")]
		[NinjaScriptPropertyAttribute]
		public bool useTickReplay
		{ get; set; }
		
		/// <summary>
		/// A threshold in milliseconds, where 0 disables it. It is not an input parameter. The long
		/// Description is the only guidance the grid shows about feeds with unusual time stamps.
		/// </summary>
		[Range(0, int.MaxValue)]
		[Display(Name="Drop lagged data ms", Description="Allow indie to drop realtime lagged data to free resources for elsewhere if Ninjatrader is struggling with performance.\nData older than this will be dropped.\n0 Disables. This WILL result in missing data from displayed results, but may also enable your PC to continue operating during extreeme volatility\nSome SIM feeds (Rithmic) may have odd time stamps which might prevent your chart updating (all data being dropped) if you have this value enabled, or too low.\nIf your chart fails to update in real-time, please disable this feature, or significantly increase the value. 0 disables", Order=17, GroupName="Performance")]
		public int PerformanceDropStaleData
		{ get; set; }
		
		/// <summary>
		/// Order 16 places this warning threshold above the drop threshold (Order 17), even though
		/// it is declared after it.
		/// </summary>
		[Range(0, int.MaxValue)]
		[Display(Name="Warn lagged data ms", Description="Warn if data lag appears longer than this value. 0 disables", Order=16, GroupName="Performance")]
		public int PerformanceWarnStaleData
		{ get; set; }
		
		/// <summary>
		/// Per its Description, a count of consecutive lagged packets that must be exceeded before
		/// the lag settings take effect.
		/// </summary>
		[Range(0, int.MaxValue)]
		[Display(Name="Min lagged packets to trigger", Description="Only activate if data lag appears to have effected more than this many consecutive packets", Order=18, GroupName="Performance")]
		public int PerformanceWarnStaleDataMinPackets
		{ get; set; }
		
		/// <summary>
		/// A recalculation period in milliseconds.
		/// </summary>
		[Range(0, int.MaxValue)]
		[Display(Name="Pace of tape recalculate period ms", Description="How often to recalculate", Order=20, GroupName="Performance")]
		public int PerformanceDropStaleDataRecalcms
		{ get; set; }
		
		/// <summary>
		/// A toggle with an empty Description.
		/// </summary>
		[Display(Name="Enable caching", Description="", Order=30, GroupName="Performance")]
		public bool PerformanceEnableCaching
		{ get; set; }
		
		/// <summary>
		/// A toggle with an empty Description.
		/// </summary>
		[Display(Name="Show DEBUG info", Description="Adds some performance/debug data to the chart", Order=200, GroupName="Performance")]
		public bool PerformanceShowDebugInfo
		{ get; set; }
		
		/// <summary>
		/// WPF Brush values cannot be XML-serialized, so XmlIgnore keeps this property out of saved
		/// settings. The persisted copy is UpBarsSerialize below.
		/// </summary>
		[XmlIgnore]
		[Display(Name="Up Profiles", Description="Upbar colour", Order=53, GroupName="Profiles - appearance")]
		public Brush UpBars
		{ get; set; }
		/// <summary>
		/// Browsable(false) hides this text twin from the grid. The getter converts the current
		/// UpBars brush to a string when saving. The setter parses that string back into a new
		/// UpBars brush when loading. The twin stores nothing of its own.
		/// </summary>
		[Browsable(false)]
		public string UpBarsSerialize
		{
			get { return Serialize.BrushToString(UpBars); }
			set { UpBars = Serialize.StringToBrush(value); }
		}
	
		/// <summary>
		/// Same brush-plus-string-twin pattern as UpBars.
		/// </summary>
		[XmlIgnore]
		[Display(Name="Down Profiles", Description="Down bar colour", Order=54, GroupName="Profiles - appearance")]
		public Brush DownBars
		{ get; set; }
		[Browsable(false)]
		public string DownBarsSerialize
		{
			get { return Serialize.BrushToString(DownBars); }
			set { DownBars = Serialize.StringToBrush(value); }
		}
	
		/// <summary>
		/// The value area variants form a second up/down pair at Orders 55 and 57.
		/// </summary>
		[XmlIgnore]
		[Display(Name="Up Profiles (value area)", Description="Upbar colour", Order=55, GroupName="Profiles - appearance")]
		public Brush UpBarsVA
		{ get; set; }
		[Browsable(false)]
		public string UpBarsVASerialize
		{
			get { return Serialize.BrushToString(UpBarsVA); }
			set { UpBarsVA = Serialize.StringToBrush(value); }
		}
	
		[XmlIgnore]
		[Display(Name="Down Profiles (value area)", Description="Down bar colour", Order=57, GroupName="Profiles - appearance")]
		public Brush DownBarsVA
		{ get; set; }
		[Browsable(false)]
		public string DownBarsVASerialize
		{
			get { return Serialize.BrushToString(DownBarsVA); }
			set { DownBarsVA = Serialize.StringToBrush(value); }
		}
	
		/// <summary>
		/// The candle body and wick/border colours are separate brushes for each direction, at
		/// Orders 60–64.
		/// </summary>
		[XmlIgnore]
		[Display(Name="Up Candle", Description="Candle colour", Order=60, GroupName="Profiles - appearance")]
		public Brush UpCandle
		{ get; set; }
		[Browsable(false)]
		public string UpCandleSerialize
		{
			get { return Serialize.BrushToString(UpCandle); }
			set { UpCandle = Serialize.StringToBrush(value); }
		}
	
		[XmlIgnore]
		[Display(Name="Up Candle wick/border", Description="Candle colour", Order=61, GroupName="Profiles - appearance")]
		public Brush UpCandleWick
		{ get; set; }
		[Browsable(false)]
		public string UpCandleWickSerialize
		{
			get { return Serialize.BrushToString(UpCandleWick); }
			set { UpCandleWick = Serialize.StringToBrush(value); }
		}
	
		[XmlIgnore]
		[Display(Name="Down Candle", Description="Down Candle colour", Order=63, GroupName="Profiles - appearance")]
		public Brush DownCandle
		{ get; set; }
		[Browsable(false)]
		public string DownCandleSerialize
		{
			get { return Serialize.BrushToString(DownCandle); }
			set { DownCandle = Serialize.StringToBrush(value); }
		}
	
		[XmlIgnore]
		[Display(Name="Down Candle wick/border", Description="Down Candle colour", Order=64, GroupName="Profiles - appearance")]
		public Brush DownCandleWick
		{ get; set; }
		[Browsable(false)]
		public string DownCandleWickSerialize
		{
			get { return Serialize.BrushToString(DownCandleWick); }
			set { DownCandleWick = Serialize.StringToBrush(value); }
		}
	
		/// <summary>
		/// The cell imbalance fills and the imbalance number colours (Orders 65–69) are separate
		/// settings.
		/// </summary>
		[XmlIgnore]
		[Display(Name="Cell Up Imblance", Description="Up Imbalance colour", Order=65, GroupName="Profiles - appearance")]
		public Brush UpImbalance
		{ get; set; }
		[Browsable(false)]
		public string UpImbalanceSerialize
		{
			get { return Serialize.BrushToString(UpImbalance); }
			set { UpImbalance = Serialize.StringToBrush(value); }
		}
	
		[XmlIgnore]
		[Display(Name="Cell Down Imbalance", Description="Down Imbalance colour", Order=66, GroupName="Profiles - appearance")]
		public Brush DownImbalance
		{ get; set; }
		[Browsable(false)]
		public string DownImbalanceSerialize
		{
			get { return Serialize.BrushToString(DownImbalance); }
			set { DownImbalance = Serialize.StringToBrush(value); }
		}
		
		[XmlIgnore]
		[Display(Name="Numbers Up Imblance", Description="Up Imbalance colour", Order=68, GroupName="Profiles - appearance")]
		public Brush numberUpImbalance
		{ get; set; }
		[Browsable(false)]
		public string numberUpImbalanceSerialize
		{
			get { return Serialize.BrushToString(numberUpImbalance); }
			set { numberUpImbalance = Serialize.StringToBrush(value); }
		}
	
		[XmlIgnore]
		[Display(Name="Numbers Down Imbalance", Description="Down Imbalance colour", Order=69, GroupName="Profiles - appearance")]
		public Brush numberDownImbalance
		{ get; set; }
		[Browsable(false)]
		public string numberDownImbalanceSerialize
		{
			get { return Serialize.BrushToString(numberDownImbalance); }
			set { numberDownImbalance = Serialize.StringToBrush(value); }
		}
	
		/// <summary>
		/// The Description text says "Up Imbalance colour", but the grid name labels it as the
		/// buy-side number colour.
		/// </summary>
		[XmlIgnore]
		[Display(Name="Numbers (buy side)", Description="Up Imbalance colour", Order=75, GroupName="Profiles - appearance")]
		public Brush NumbersBuySide
		{ get; set; }
		[Browsable(false)]
		public string NumbersBuySideSerialize
		{
			get { return Serialize.BrushToString(NumbersBuySide); }
			set { NumbersBuySide = Serialize.StringToBrush(value); }
		}
	
		
		[XmlIgnore]
		[Display(Name="Numbers (sell side)", Description="Down Imbalance colour", Order=76, GroupName="Profiles - appearance")]
		public Brush NumbersSellSide
		{ get; set; }
		[Browsable(false)]
		public string NumbersSellSideSerialize
		{
			get { return Serialize.BrushToString(NumbersSellSide); }
			set { NumbersSellSide = Serialize.StringToBrush(value); }
		}
		
		// imbalance themes
		
		[Range(0.1, int.MaxValue)]
		[NinjaScriptPropertyAttribute]
		[Display(Name="Per level imbalance percent", Description="1 = 100%, 0.5, 50, 4 = 400%, etc. Imbalances are considered in the traditional way, i.e., diagonally", Order=68, GroupName="Trade aids - Imbalances (per level)")]
		public double imbalancepercent
		{ get; set; }

		/// <summary>
		/// A contract count whose Range lower bound is 0. Being a double, it accepts fractional
		/// values.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Range(0, int.MaxValue)]
		[Display(Name="Min volume at level for imbalance", Description="number of contracts", Order=69, GroupName="Trade aids - Imbalances (per level)")]
		public double imbalancepercentMinVol
		{ get; set; }

		/// <summary>
		/// Order 0 puts this toggle first in the per-level imbalance group. Per its Description,
		/// the other imbalance features rely on it being enabled.
		/// </summary>
		[Display(Name="Enable imbalance tracking", Description="Enable the imbalance tracking code - Enabling imbalance tracking has a performance implication", Order=0, GroupName="Trade aids - Imbalances (per level)")]
		[NinjaScriptPropertyAttribute]
		public bool imbalanceTracking
		{ get; set; }

		/// <summary>
		/// Per its Description, cells with an imbalance are filled with the imbalance colour.
		/// </summary>
		[Display(Name="Show imbalances", Description="highlights the per level imabalabnces in the profiles by filling the cell with the imbalance colour", Order=110, GroupName="Trade aids - Imbalances (per level)")]
		[NinjaScriptPropertyAttribute]
		public bool imbalanceShowPerlevelImbalances
		{ get; set; }

		[NinjaScriptPropertyAttribute]
		[Display(Name="Voice announce new imbalances", Description="Voice alert for new imbalances in a bar", Order=111, GroupName="Trade aids - Imbalances (per level)")]
		public bool imbalanceVoiceAlertPerlevelImbalances
		{ get; set; }

		/// <summary>
		/// Per its Description, the imbalances are drawn as chart levels and need imbalance
		/// tracking to be on.
		/// </summary>
		[Display(Name="Plot naked imbalance zones", Description="Plots the per level imabalabnces as levels on the chart (like nvpocs - imbalance tracking must be on)", Order=114, GroupName="Trade aids - Imbalances (per level)")]
		[NinjaScriptPropertyAttribute]
		public bool imbalancePlotNakedPerlevelImbalances
		{ get; set; }
		
		/// <summary>
		/// An extension in pixels past the last bar, capped at 1000 by Range.
		/// </summary>
		[Range(0, 1000)]
		[Display(Name="Extend naked imbalance line right", Description="Enter an integer value (pixels) here that will be used to extend the line right, past the last bar", Order=115, GroupName="Trade aids - Imbalances (per level)")]
		[NinjaScriptPropertyAttribute]
		public int ExtendNakedImbalanceLineRight
		{ get; set; }
		
		/// <summary>
		/// The arrow-indented settings at Orders 115–118 refine which stacked or clustered
		/// imbalances are plotted.
		/// </summary>
		[Range(0, int.MaxValue)]
		[NinjaScriptPropertyAttribute]
		[Display(Name="  ↪ min stacked imbalances", Description="Only plots levels that cross X levels. A stacked imbalance in this case, is an imbalance that appears directly (or within the tolerance) of a prior imbalance", Order=115, GroupName="Trade aids - Imbalances (per level)")]
		public int imbalanceMinStackedlevels
		{ get; set; }

		/// <summary>
		/// A gap measured in ticks. Per its Description, imbalances within this many levels of each
		/// other are clustered together.
		/// </summary>
		[Range(0, int.MaxValue)]
		[NinjaScriptPropertyAttribute]
		[Display(Name="  ↪ max gap between imbalances (ticks)", Description="Allow imblances to cross X levels. Imbalances will be 'clustered'", Order=117, GroupName="Trade aids - Imbalances (per level)")]
		public int imbalanceMaxGap
		{ get; set; }
		
		/// <summary>
		/// Per its Description, a cluster triggers only if its total imbalance volume exceeds this
		/// value.
		/// </summary>
		[Range(0, int.MaxValue)]
		[NinjaScriptPropertyAttribute]
		[Display(Name="  ↪ min total imbalance cluster volume", Description="All imbalance volume must be > than this value for clustered imbalance to trigger", Order=118, GroupName="Trade aids - Imbalances (per level)")]
		public int imbalanceMinClusterVolume
		{ get; set; }

		/// <summary>
		/// An input parameter at Order 5.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Display(Name="Vary naked imbalance line thickness based on imbalance volume", Order=5, GroupName="Trade aids - Imbalances (per level)")]
		public bool imbalanceNakedimbalancesVaryThicknessviaVolume
		{ get; set; }
		
		/// <summary>
		/// A double limited to 0–100. Per its Description, it compares imbalance volume against the
		/// max volume, with a suggested starting range of 1.0 to 3.5.
		/// </summary>
		[Range(0, 100)]
		[NinjaScriptPropertyAttribute]
		[Display(Name="Filter naked imbalances", Description="Enter an double value here, from 1-100 that will act as a filter. This is based on the imbalance volume vs the Max volume. Try values from 1.0 to 3.5 to start.", Order=5, GroupName="Trade aids - Imbalances (per level)")]
		public double imbalanceNakedimbalancesFilter
		{ get; set; }
		
		/// <summary>
		/// A stroke for each side. Per their Descriptions, non-solid dash styles cost more
		/// performance.
		/// </summary>
		[Display(Name="  ↪ Buy side styling", Description="Using dash styles other than solid typically has a performance implication", Order=200, GroupName="Trade aids - Imbalances (per level)")]
		[NinjaScriptPropertyAttribute]
		public NinjaTrader.Gui.Stroke imbalanceLevelBuyStroke
		{ get; set; }
		
		[Display(Name="  ↪ sell side styling", Description="Using dash styles other than solid typically has a performance implication", Order=210, GroupName="Trade aids - Imbalances (per level)")]
		[NinjaScriptPropertyAttribute]
		public NinjaTrader.Gui.Stroke imbalanceLevelSellStroke
		{ get; set; }
		
		#endregion
	}
}
