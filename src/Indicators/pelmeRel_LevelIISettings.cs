/*
 * Declares the user-editable settings of the pelmeRel indicator as public properties, which
 * NinjaTrader's property grid groups into categories by the Display attribute's GroupName and
 * sorts within each category by Order rather than by source position. Properties marked with
 * NinjaScriptPropertyAttribute also become parameters of the indicator, and Range attributes bound
 * the values the grid accepts. Brush colours are kept out of XML with XmlIgnore and saved through
 * hidden string twins that convert via NinjaTrader's Serialize helpers. Apart from those string
 * wrappers, every property is a plain auto-property with no logic of its own.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript.Indicators
{
	public partial class pelmeRel : Indicator,NinjaTrader.NinjaScript.AddOns.IProfileBarsAccessor
	{
		/// <summary>
		/// Not marked as a NinjaScript property, so it is set only through the grid and is not one
		/// of the indicator's parameters, unlike TandSGaugeShowasrectangles below.
		/// </summary>
		[Display(Name = "Show gauges", GroupName = "Gauges", Order = 0)]
		public  bool TandSGaugeShow
		{ get; set; }

		/// <summary>
		/// The flag is a plain bool; nothing here enforces the single-master rule the description
		/// asks for, so that is left to the user across instances.
		/// </summary>
		[Display(Description="If you have multiple instances of pelmeRel running on the same instrument, you should leave this on for just one 'master' instnace, with the appropriately set Time and Sales length.\nIf you are not using the remote gauges at all, you can safely leave this off",
		Name = "Supply telemetry to remote gauges", GroupName = "Gauges", Order = 1)]
		public  bool TandSGaugeSupplyTelemetry
		{ get; set; }


		/// <summary>
		/// NinjaScriptPropertyAttribute makes this one of the indicator's parameters, so it must be
		/// supplied when the indicator is created from code and takes part in its parameter
		/// signature.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Display(Name = "Show as rectangles", GroupName = "Gauges", Order = 5)]
		public  bool TandSGaugeShowasrectangles
		{ get; set; }

		[Display(Description="Shows the tick volume for the current T&S period.\nTime & Sales MUST be enabled for gauges to work", Name = "Show Ticks", GroupName = "Gauges", Order = 10)]
		public  bool TandSGaugeShowTicks
		{ get; set; }

		[Display(Description="Shows the delta volume for the current T&S period.\nTime & Sales MUST be enabled for gauges to work", Name = "Show Volume Delta", GroupName = "Gauges", Order = 20)]
		public  bool TandSGaugeShowVolumeDelta
		{ get; set; }

		[Display(Description="Time & Sales MUST be enabled for gauges to work", Name = "Show OBV", GroupName = "Gauges", Order = 25)]
		public  bool TandSGaugeShowOBV
		{ get; set; }

		/// <summary>
		/// Percent scale enforced by Range(0, 100): half transparency is 50 here, whereas the
		/// block-trade fill opacity below uses a 0 to 1 scale where the same look is 0.5.
		/// </summary>
		[Display(Name = "Opacity", GroupName = "Gauges", Order = 200), Range(0, 100)]
		public  int TandSGaugeOpacity
		{ get; set; }


		[Display(Name = "Show value in guage", GroupName = "Gauges", Order= 205 )]
		public  bool TandSGaugeShowValue
		{ get; set; }


		[Display(Description="Time & Sales MUST be enabled for gauges to work" ,Name = "Show Vertical", GroupName = "Gauges", Order = 200)]
		public  bool TandSGaugeShowVertical
		{ get; set; }

		/// <summary>
		/// Float with no Range attribute, so the grid accepts zero or negative sizes.
		/// </summary>
		[Display(Description="Time & Sales MUST be enabled for gauges to work", Name = "Guage Size", GroupName = "Gauges", Order = 200)]
		public  float TandSGaugeSize
		{ get; set; }


		[Display(Description="Shift the gauges up or down", Name = "Guage position adjust x", GroupName = "Gauges", Order = 600)]
		public  int TandSGaugePosadjX
		{ get; set; }

		[Display(Description="Shift the gauges left or right", Name = "Guage position adjust y", GroupName = "Gauges", Order = 610)]
		public  int TandSGaugePosadjY
		{ get; set; }



		/// <summary>
		/// No Range attribute guards this double, so zero or negative divisors pass the grid
		/// unchecked.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Display(Name = "Volume bar divisor", Description = "Sets the scale length for the size bar on the T&S display" ,GroupName = "Time and Sales", Order = 30)]
		public  double VolumeBarDevisor
		{ get; set; }



		/// <summary>
		/// A script parameter, like the HFT and auto-filter toggles, so it also appears in the
		/// indicator's parameter list.
		/// </summary>
		[Display(Name = "Show block trade markers on chart", Description = "Places block trade markers on the chart" ,GroupName = "Time and Sales", Order = 100)]
		[NinjaScriptPropertyAttribute]
		public  bool TandSBlockTradeMarkersShow
		{ get; set; }


		/// <summary>
		/// Names starting with the indented arrow mark sub-options; their Order values (110, 120,
		/// 130, 140) sit just after the parent toggle at 100 so the grid lists them under it.
		/// Range(1, 10) bounds this width setting.
		/// </summary>
		[Display(Name = "  ↪ marker border width muliplier", Description = "Use to make the border of block trade circles thicker", GroupName = "Time and Sales", Order = 110)]
		[Range(1, 10)]
		public  float TandSshowblocktradesMarkerBorderWidth
		{ get; set; }

		/// <summary>
		/// A fraction rather than a percent: Range(0, 1) means 0.25 gives a quarter-opaque fill,
		/// unlike TandSGaugeOpacity's 0 to 100.
		/// </summary>
		[Display(Name = "  ↪ fill with opacity", Description = "Use to fill the block trade circles with the specified opacity, 0-1", GroupName = "Time and Sales", Order = 120)]
		[Range(0, 1)]
		public  float TandSshowblocktradesMarkerFillOpacity
		{ get; set; }



		[Display(Name = "  ↪ show trade size text", Description = "Shows the trade size inside the marker", GroupName = "Time and Sales", Order = 130)]
		public  bool TandSshowblocktradesMarkerShowText
		{ get; set; }

		/// <summary>
		/// Unbounded float; no attribute stops zero or negative factors.
		/// </summary>
		[Display(Name = "  ↪ show trade size text scale factor", Description = "Use to make text bigger/smaller. Values lower than 1, e.g. 0.8, will reduce size. Values larger than 1, will increase size", GroupName = "Time and Sales", Order = 140)]
		public  float TandSshowblocktradesMarkerShowTextScalefactor
		{ get; set; }

		[Display(Name = "Allow aggregation of same side block trades", Description = "Where algos split their large trades into multiples to prevent detection of single blocks, re-join these trades within the time threshold specified below" ,GroupName = "Time and Sales", Order = 150)]
		public  bool TandSBlockTradeMarkersAllowAgregate
		{ get; set; }



		/// <summary>
		/// Only relevant while TandSBlockTradeMarkersAllowAgregate is on, hence Order 160 right
		/// after its 150. Units are milliseconds, so 1500 means one and a half seconds.
		/// </summary>
		[Display(Name = "  ↪ time limit", Description = "Max time from start of trade in milliseconds", GroupName = "Time and Sales", Order = 160)]
		public  double TandSBlockTradeMarkersAllowAgregateMaxTime
		{ get; set; }


		[Display(Name = "Show HFT markers on chart", Description = "Places HFT markers on the chart" ,GroupName = "Time and Sales", Order = 300)]
		[NinjaScriptPropertyAttribute]
		public  bool TandSHFTMarkersShow
		{ get; set; }

		/// <summary>
		/// Free-form text with no validation attribute, and a script parameter, so it is part of
		/// the indicator's parameter list.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Display(Name = "  ↪ speech alert", Description = "Speech alert when HFT plotted", GroupName = "Time and Sales", Order= 301 )]
		public  string TandSHFTMarkersShowSpeechAlert
		{ get; set; }



		/// <summary>
		/// Declared after the HFT settings but given Order 105, so the grid shows it between the
		/// block marker toggle (100) and its border width option (110).
		/// </summary>
		[Display( Name = "Enable intelligent auto block size filtering", Description = "Uses machine learning to auto filter block trade chart markers and notifications. This adapts the notification/marker size to recent activity, rather than a simple limit. You may wish to reduce your minimum size in the 'data' section to detect smaller blocks with this option enabled.", GroupName = "Time and Sales", Order = 105)]
		[NinjaScriptPropertyAttribute]
		public  bool TandSBlockTradeMarkersShowAutoFilter
		{ get; set; }



		[Display(ResourceType = typeof(Custom.Resource), Name = "Enable", Description="Enables the menu bar which can assist with trade entry when certain conditions are met", GroupName = "Algo helper", Order = 0)]
		public  bool AlgoHelperEnabled
		{ get; set; }

		[Display(ResourceType = typeof(Custom.Resource), Name = "Disable further trade entry on trigger", GroupName = "Algo helper", Order = 3)]
		public  bool AlgoHelperDisableAutotradeOnTrigger
		{ get; set; }

		[Display(ResourceType = typeof(Custom.Resource), Name = "Use MKT orders instead of limit", GroupName = "Algo helper", Order = 15)]
		public  bool AlgoHelperUseMKTOrders
		{ get; set; }


		/// <summary>
		/// Account and ATM are free strings matched by name, e.g. Sim101; no attribute checks that
		/// either exists.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Display(Name = "ATM", Description="The ATM name to use for the order", GroupName = "Algo helper", Order = 5)]
		public  string TargetAutoPlaceOrdersATM
		{ get; set; }


		[NinjaScriptPropertyAttribute]
		[Display(Name = "Account name", Description="The account name to submit the order to, e.g., Sim101", GroupName = "Algo helper", Order = 7)]
		public  string TargetAutoPlaceOrdersAccountName
		{ get; set; }

		/// <summary>
		/// Range(1, 5) rejects 0 and anything above 5 in the grid.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Range(1, 5)]
		[Display(Name = "Quantity", Description = "", GroupName = "Algo helper", Order = 8)]
		public  int TargetAutoPlaceOrdersQty
		{ get; set; }



		/// <summary>
		/// A WPF Brush cannot be written by the XML serializer, so XmlIgnore leaves it out of saved
		/// settings and the string property below carries it instead.
		/// </summary>
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Button On Colour", GroupName = "Algo helper", Order = 20)]
		public System.Windows.Media.Brush   Input_ButtonsOn_Color
		{ get; set; }

		/// <summary>
		/// Hidden from the grid by Browsable(false) but public, so the serializer still writes it:
		/// the getter turns the current brush into text on save and the setter rebuilds the brush
		/// from that text on load.
		/// </summary>
		[Browsable(false)]
		public string Input_ButtonsOn_ColorSerialize
		{
			get { return Serialize.BrushToString(Input_ButtonsOn_Color); }
			set { Input_ButtonsOn_Color = Serialize.StringToBrush(value); }
		}

		/// <summary>
		/// Same XmlIgnore plus hidden string pattern as the On colour, so the two colours
		/// round-trip the same way.
		/// </summary>
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Button Off Colour", GroupName = "Algo helper", Order = 23)]
		public System.Windows.Media.Brush   Input_ButtonsOff_Color
		{ get; set; }


		[Browsable(false)]
		public string Input_ButtonsOff_ColorSerialize
		{
			get { return Serialize.BrushToString(Input_ButtonsOff_Color); }
			set { Input_ButtonsOff_Color = Serialize.StringToBrush(value); }
		}



		/// <summary>
		/// Both of the level-count settings below are plain ints with no Range attribute, so
		/// negative counts are not rejected by the grid.
		/// </summary>
		[Display(Description="Enables market depth monitoring - Disable if unused - Enabling LII monitoring has a performance implication", Name = "Enable market depth monitoring", GroupName = "Level II", Order = 0)]
		[NinjaScriptPropertyAttribute]
		public  bool L2EnabledMonitoring
		{ get; set; }

		[NinjaScriptPropertyAttribute]
		[Display(Description="Depending on your market data, you have have 1, 10, or 100's of levels. Limit your scope for better performance and relavance. This is the max up or down that will be counted", Name = "Max levels up/down to monitor", GroupName = "Level II", Order = 10)]
		public  int L2maxLevels
		{ get; set; }

		[NinjaScriptPropertyAttribute]
		[Display(Description="Depending on your market data, you have have 1, 10, or 100's of levels. Limit your scope for better performance and relavance. This is the max up or down that will be counted. Set to zero to disable", Name = "Max levels up/down to monitor for pulling & stacking", GroupName = "Level II", Order = 20)]
		public  int L2maxLevelsPS
		{ get; set; }


		/// <summary>
		/// The histogram's indent and max width follow at Orders 105 and 107; both are unbounded
		/// ints.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Display( Name = "Show market depth histogram", Description = "Plots a historgram displaying market depth on the right side of the chart", GroupName = "Level II", Order = 100)]
		public  bool L2showMDhistogram
		{ get; set; }

		[NinjaScriptPropertyAttribute]
		[Display( Name = "  ↪ show numbers", Description = "Shows top levels for LII depth", GroupName = "Level II", Order = 102)]
		public  bool L2showMDhistogramShowNumbers
		{ get; set; }

		[NinjaScriptPropertyAttribute]
		[Display( Name = "  ↪ indent", Description = "Plots a historgram displaying market depth on the right side of the chart", GroupName = "Level II", Order = 105)]
		public  int L2showMDhistogramindent
		{ get; set; }

		[NinjaScriptPropertyAttribute]
		[Display( Name = "  ↪ max width", Description = "", GroupName = "Level II", Order = 107)]
		public  int L2showMDhistogramMaxWidth
		{ get; set; }



		[NinjaScriptPropertyAttribute]
		[Display(Description="", Name = "Enable imbalance monitoring", GroupName = "Level II", Order = 150)]
		public  bool L2imbalancemonitoring
		{ get; set; }


		[NinjaScriptPropertyAttribute]
		[Display( Name = "Show imbalance percent", Description = "", GroupName = "Level II", Order = 152)]
		public  bool L2showimbalancepercent
		{ get; set; }

		[NinjaScriptPropertyAttribute]
		[Display(Name = "Imbalance levels to monitor #1", Description = "", GroupName = "Level II", Order = 160)]
		public  int L2imbalLevels1
		{ get; set; }


		/// <summary>
		/// A ratio, not a percent number: 1.5 means 150%, so entering 150 would ask for a 15000%
		/// imbalance.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Display( Name = "Imbalance levels percent #1", Description = "Imblance level to warn of book imbalance, e.g. 1.5 = 150%", GroupName = "Level II", Order = 165)]
		public  double L2imbalLevels1percent
		{ get; set; }

		/// <summary>
		/// Milliseconds held in an int, so the largest accepted timeout is int.MaxValue, about 2.1
		/// billion ms or roughly 24.8 days.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Display( Name = "DOM: Volume reset timeout (ms)", Description = "Time in milliseconds after which traded volumes reset if price moves away and returns. Default 60000ms = 60 seconds", GroupName = "Level II", Order = 200)]
		public  int DOMvolumeResetTimeout
		{ get; set; }

		[NinjaScriptPropertyAttribute]
		[Display( Name = "DOM: Auto-scroll threshold (levels)", Description = "Number of levels from edge before DOM auto-scrolls to recenter. Default 5 levels", GroupName = "Level II", Order = 210)]
		public  int DOMautoScrollThreshold
		{ get; set; }



		/// <summary>
		/// A script parameter, so it is part of the indicator's parameter list.
		/// </summary>
		[NinjaScriptPropertyAttribute]
		[Display(Name = "Mouse interaction", Description = "Enables mouse interaction events such as middle mouse click over bar to show data", GroupName = "Mouse interaction", Order = 0)]
		public  bool MouseInteractioNEnabled
		{ get; set; }








		/// <summary>
		/// Height and width factors are separate, and the DataGrid pair below is independent of
		/// these chart factors, so four values set text size across both displays.
		/// </summary>
		[Display(Name = "Font size height scale factor", Description = "Customise the font size scaling. Smaller values will make fonts larger",  GroupName = "XTweaks - Advanced customisation options", Order = 0)]
		public  float XTweak_fontsizeHfactor
		{ get; set; }

		[Display(Name = "Font size width scale factor",	Description = "Customise the font size scaling. Smaller values will make fonts larger",  GroupName = "XTweaks - Advanced customisation options", Order = 10)]
		public  float XTweak_fontsizeWfactor
		{ get; set; }

		[Display(Name = "Font size height scale factor (DataGrid)", Description = "Customise the font size scaling. Smaller values will make fonts larger", GroupName = "XTweaks - Advanced customisation options", Order = 20)]
		public  float XTweak_fontsizeHfactorDG
		{ get; set; }

		[Display(Name = "Font size width scale factor (DataGrid)", Description = "Customise the font size scaling. Smaller values will make fonts larger", GroupName = "XTweaks - Advanced customisation options", Order = 30)]
		public  float XTweak_fontsizeWfactorDG
		{ get; set; }


		/// <summary>
		/// Range(1, 50) keeps the deviation count at least 1; values are floats, so fractional
		/// settings such as 2.5 fit the range.
		/// </summary>
		[Range(1, 50)]
		[Display(Name = "Outlier standard deviations", Description = "",  GroupName = "XTweaks - Advanced customisation options", Order = 100)]
		public  float XTweak_OutlierSD
		{ get; set; }



		/// <summary>
		/// The two margins that follow are floats labelled as percent, with no Range attribute
		/// limiting them.
		/// </summary>
		[Display(Name = "Track view in Fixed scale", Description="Auto moves the chart without changing the scale", GroupName = "Visual", Order = 100)]
		public  bool TrackViewInFixedScale
		{ get; set; }
		[Display(Name = "  ↪ top margin %", Description="", GroupName = "Visual", Order = 105)]
		public  float TrackViewinFixedScaleTM
		{ get; set; }
		[Display(Name = "  ↪ bottom margin %", Description="", GroupName = "Visual", Order = 110)]
		public  float TrackViewinFixedScaleBM
		{ get; set; }



		[Display(Name = "Calcualte VWAPs", Description = "Calculates session and per bar vwaps", GroupName = "Trade aids - VWAPs", Order = 10)]
		public  bool CalculateVWAPs
		{ get; set; }

		[Display(Name = "Mark per bar VWAPs", Description = "Marks the per bar vwap in the bar with a descrete market to the left of the level", GroupName = "Trade aids - VWAPs", Order = 20)]
		public  bool CalculateVWAPsMarkPerBar
		{ get; set; }

		[Display(Name = "Plot per bar VWAPs", Description = "Plot the per bar vwaps", GroupName = "Trade aids - VWAPs", Order = 30)]
		public  bool CalculateVWAPsPlotBarVWAP
		{ get; set; }
		/// <summary>
		/// NinjaTrader's Stroke bundles brush, dash style and width, and unlike the raw Brush
		/// colours it is saved here without a string wrapper.
		/// </summary>
		[Display(Name = "  ↪ styling", Description = "Plot the per bar vwaps", GroupName = "Trade aids - VWAPs", Order = 31)]
		public  NinjaTrader.Gui.Stroke CalculateVWAPsPlotBarVWAPStroke
		{ get; set; }

		/// <summary>
		/// Each plot toggle is paired with its Stroke at the next Order (30/31, 34/35, 40/41), so
		/// every style setting appears directly under its switch.
		/// </summary>
		[Display(Name = "Plot per bar VWAPs Avg", Description = "Plot the average of the per bar vwaps", GroupName = "Trade aids - VWAPs", Order = 34)]
		public  bool CalculateVWAPsPlotBarVWAPAvg
		{ get; set; }
		[Display(Name = "  ↪ styling", Description = "Plot the average of the per bar vwaps", GroupName = "Trade aids - VWAPs", Order = 35)]
		public  NinjaTrader.Gui.Stroke CalculateVWAPsPlotBarVWAPAvgStroke
		{ get; set; }

		[Display(Name = "Plot session VWAP", Description = "Plot the session vwap", GroupName = "Trade aids - VWAPs", Order = 40)]
		public  bool CalculateVWAPsPlotSessionVWAP
		{ get; set; }
		[Display(Name = "  ↪ styling", Description = "", GroupName = "Trade aids - VWAPs", Order = 41)]
		public  NinjaTrader.Gui.Stroke CalculateVWAPsPlotSessionVWAPStroke
		{ get; set; }



		/// <summary>
		/// Its sub-options use Orders 60, 80 and 100, so they follow it in the grid even though the
		/// delta options are declared between them in the source.
		/// </summary>
		[Display(Name = "Show current session profile", Description="", GroupName = "Sessions", Order = 40)]
		public obtadorPBCurrentSessionProfile   Session_showProfile
		{ get; set; }		//Dropdown


		[Display(Name = "Show deltas in profile", Description="Adds a delta hstorgram to the session profile. Uses the existing up/dn colours", GroupName = "Sessions", Order = 142)]
		public  bool   Session_showdeltasinprofile
		{ get; set; }
		/// <summary>
		/// Shares Order 142 with the delta toggle above, so the grid has no Order difference to
		/// place one before the other.
		/// </summary>
		[Display(Name = "  ↪ margin", Description="left/right offset, so you can adjust away from the profile edge if you prefer", GroupName = "Sessions", Order = 142)]
		public  int   Session_showdeltasinprofileMargin
		{ get; set; }




		[Display(Name = "  ↪ margin", Description="Left/Right offset", GroupName = "Sessions", Order = 60)]
		public  int   Session_showProfileMargin
		{ get; set; }
		[Display(Name = "  ↪ max width", Description="Max width (pixels)", GroupName = "Sessions", Order = 80)]
		public  int   Session_showProfileMaxRenderWidth
		{ get; set; }

		[Display(Name = "  ↪ colour", Description="profile colour", GroupName = "Sessions", Order = 100)]
		public NinjaTrader.Gui.Stroke Session_showProfileColour
		{ get; set; }

		/// <summary>
		/// PropertyEditor hands editing of this DateTime to the editor registered under the given
		/// NinjaTrader key instead of the default grid editor.
		/// </summary>
		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(Name = "Initial balance start time", GroupName = "Sessions", Order = 200)]
		public  DateTime SessionIBStart
		{ get; set; }


		[PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
		[Display(Name = "Initial balance end time", GroupName = "Sessions", Order = 210)]
		public  DateTime SessionIBEnd
		{ get; set; }

		/// <summary>
		/// Same Stroke type as the session profile colour, so the same styling options apply to
		/// both.
		/// </summary>
		[Display(Name = "  ↪ colour", Description="profile colour", GroupName = "Sessions", Order = 220)]
		public NinjaTrader.Gui.Stroke Session_IBColour
		{ get; set; }



		[Display(Name = "Show tabs", Description="Show the tabs on the chart", GroupName = "Tabs", Order = 10)]
		public  bool TabsShowTabs
		{ get; set; }

		[Display(Name = "Tab Colour", Description="Grid colour", GroupName = "Tabs", Order = 60)]
		public NinjaTrader.Gui.Stroke TabsColour
		{ get; set; }

		/// <summary>
		/// Float with no Range attribute, so the grid does not bound the tab font size.
		/// </summary>
		[Display(Name = "Font size", Description="Sets the font size to use", GroupName = "Tabs", Order = 200)]
		public  float TabsFontSize
		{ get; set; }


	}
}
