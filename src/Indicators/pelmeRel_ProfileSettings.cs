/*
 * Declares the user settings of the pelmeRel indicator, a partial class that also implements
 * IProfileBarsAccessor. The settings cover the data grid toggles, how bar profiles are drawn,
 * naked POCs, value areas, appearance, price trails and marking of the current price. Display
 * attributes place each setting in a property-grid group, sorted by Order within that group.
 * NinjaScriptProperty marks the settings that belong to the indicator's parameter set, and Range
 * limits what the grid accepts. Every member is a plain auto-property except two string twins,
 * which save WPF brushes that XmlIgnore keeps out of serialization.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.Data;

using System.Windows;

using System.Windows.Controls;
using System.Windows.Threading;
using NinjaTrader.Gui.Tools;

#endregion
using NinjaTrader.NinjaScript.AddOns;

// This namespace holds Indicators in this folder and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators
{
    public partial class pelmeRel : Indicator, IProfileBarsAccessor
	{
		/// <summary>
		/// This is the only data-grid row toggle with NinjaScriptProperty, so unlike its sibling
		/// toggles it is part of the indicator's parameter set.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "Show COT", Description = "Show the commitment of traders number. A measure of delta from when a new high/low in the bar is detected", Order = 1390, GroupName = "Data grid")]
		public bool showCOTinGrid { get; set; }
		

		/// <summary>
		/// Order 1500 puts this row after the bar duration toggle (1450) in the Data grid group.
		/// </summary>
		[Display(Name = "Show Delta %", Description = "totalDelta / totalVolume", Order = 1500, GroupName = "Data grid")]
		public bool ShowDeltaPercentInGrid { get; set; }		

		/// <summary>
		/// Threshold paired with the Delta % toggle above. It is a float with no Range attribute,
		/// so zero and negative values are accepted as entered.
		/// </summary>
		[Display(Name = " ↪ do not colour values below", Description = "Do not colour values below this", Order = 1501, GroupName = "Data grid")]
		public float ShowDeltaPercentInGridDNCVB { get; set; }		
		
		/// <summary>
		/// Orders 1150 and 1160 keep the imbalance toggles above the max-delta toggle (1200) in the
		/// grid group.
		/// </summary>
		[Display(Name = "Show Delta Imbalance %", Order = 1150, GroupName = "Data grid")]
		public bool ShowDeltaImbalancePercentInGrid { get; set; }		
		
		[Display(Name = "Show Delta Imbalance % Rank", Order = 1160, GroupName = "Data grid")]
		public bool ShowDeltaImbalancePercentInGridRank { get; set; }		
			
		/// <summary>
		/// Threshold for the rank toggle. Order 1181 keeps it directly under the toggles it
		/// qualifies. Range lets the grid accept any non-negative value up to int.MaxValue, though
		/// the property is a double.
		/// </summary>
		[Display(Name = "  ↪ do not colour values below", Order = 1181, GroupName = "Data grid")]
		[Range(0, int.MaxValue)]
		public double ShowDeltaImbalancePercentInGridRankDNCBValue { get; set; }		

		/// <summary>
		/// Plain on/off switch, with no threshold or colour settings of its own.
		/// </summary>
		[Display(Name = "Show Max delta at price", Description = "Shows the maximum delta encountered at any one level", Order = 1200, GroupName = "Data grid")]
		public bool ShowMaxDeltaAtPriceInGrid { get; set; }		

		/// <summary>
		/// Sell and buy volume rows sit next to each other at Orders 1250 and 1260.
		/// </summary>
		[Display(Name = "Show Sell volume", Order = 1250, GroupName = "Data grid")]
		public bool ShowSellVolumeInGrid { get; set; }		

		[Display(Name = "Show Buy volume", Order = 1260, GroupName = "Data grid")]
		public bool ShowBuyVolumeInGrid { get; set; }		


		/// <summary>
		/// Its highlight thresholds and minimum volume are not in Data grid but in their own "Traid
		/// aid - Volume Ratios" group, at Orders 137 to 139.
		/// </summary>
		[Display(Name = "Show volume ratio", Description = "Displays a ratio of the volume from the last 2 buyside/sellside ticks up/down. The ratio is calculated using Mike Valtos method", Order = 1360, GroupName = "Data grid")]
		public bool ShowVolumeRatioInGrid { get; set; }		


		/// <summary>
		/// Lower highlight bound for the volume ratio. It has no Range attribute, so nothing here
		/// forces it to stay below the upper bound.
		/// </summary>
		[Display(Name = "Highlight values below", Description = "", Order = 137, GroupName = "Traid aid - Volume Ratios")]
		public double ShowVolumeRatioInGridHighlightBelow { get; set; }		

		/// <summary>
		/// Upper highlight bound. Like the lower bound, it is an unvalidated double.
		/// </summary>
		[Display(Name = "Highlight values above", Description = "", Order = 138, GroupName = "Traid aid - Volume Ratios")]
		public double ShowVolumeRatioInGridHighlightAbove { get; set; }		

		/// <summary>
		/// Bar-volume threshold for the ratio highlight. It is a double with no Range, so a
		/// negative entry is accepted.
		/// </summary>
		[Display(Name = "Minimum volume", Description = "Total bar volume mest exceed this value", Order = 139, GroupName = "Traid aid - Volume Ratios")]
		public double ShowVolumeRatioInGridMinVolume { get; set; }		
		
		
		[Display(Name = "Show bar duration", Order = 1450, GroupName = "Data grid")]
		public bool ShowBarDurationInGrid { get; set; }		

		
		
		/// <summary>
		/// NinjaScriptProperty makes the grid font size part of the parameter set. The grid rejects
		/// values outside 4 to 200.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "Font size", Description = "The set size will be the MAX when scaling to fit.", Order = 100, GroupName = "Data grid")]
		[Range(4, 200)]
		public float FontSize { get; set; }
		
		
		/// <summary>
		/// Order 0 puts this master switch first in the Profiles group. It is a script parameter,
		/// so it is fixed when the indicator is created from code.
		/// </summary>
		[Display(Name = "Show bar profiles", Description = "Enables drawing of the bar profiles", Order = 0, GroupName = "Profiles")]
		[NinjaScriptProperty]
		public bool ShowBarProfiles { get; set; }	
		
		/// <summary>
		/// Switches the in-profile numbers on. The "↪" settings that follow, Orders 14 to 19, only
		/// refine this option.
		/// </summary>
		[Display(Name = "Show numbers", Description = "shows volume numbers in the profiles (if size allows)", Order = 12, GroupName = "Profiles")]
		public bool showNumbers { get; set; }
	
		/// <summary>
		/// Takes a value of the obtadorPBTextAlignment enum, so the grid offers a drop-down of its
		/// members.
		/// </summary>
		[Display(Name = "  ↪ cell text alignment", Description = "left/right justify numbers around the candle", Order = 14, GroupName = "Profiles")]
		public obtadorPBTextAlignment showNumbersAlignment { get; set; }

		[Display(Name = "  ↪ fixed opacity", Description = "numbers do not vary in opacity with other options set", Order = 16, GroupName = "Profiles")]		
		public bool showNumbersFixedOpacity { get; set; }

		[Display(Name = "  ↪ use imbalance colours", Description = "Colours the text", Order = 17, GroupName = "Profiles")]		
		public bool showNumbersUseImbalanceColours { get; set; }
		
		[Display(Name = "  ↪ extra bold POC", Description = "add additional bold to POC", Order = 18, GroupName = "Profiles")]
		public bool showNumbersExtraBoldPOC { get; set; }		

		[Display(Name = "  ↪ show zero prints", Description = "show 0 where no volume traded", Order = 19, GroupName = "Profiles")]
		public bool showNumbersshowZeroPrints { get; set; }		
		
		/// <summary>
		/// Takes a value of the BarProfileTypes enum. Order 2 places it second in the Profiles
		/// group.
		/// </summary>
		[Display(Name = "Profile type", Description = "Sets the bar profile type", Order = 2, GroupName = "Profiles")]
		[NinjaScriptProperty]
		public BarProfileTypes BarProfileType { get; set; }	
	
		/// <summary>
		/// Together with the next three settings, this is a script parameter in the naked POC
		/// group. Two of them share Order 5, so their relative order is not fixed by the attribute.
		/// </summary>
		[Display(Name = "Show naked VPOC's", Order = 4, GroupName = "Profiles - Naked POCs")]
		[NinjaScriptProperty]
		public bool showNakedVPOCs { get; set; }	
		
		[Display(Name = "Vary naked VPOC's line thickness based on bar volume", Description = "The width of the marker will vary depending of the volume traded at the poc", Order = 5, GroupName = "Profiles - Naked POCs")]
		[NinjaScriptProperty]
		public bool showNakedVPOCsVaryThicknessviaVolume { get; set; }	
	
		/// <summary>
		/// Range admits 0 through 100 inclusive in the property grid.
		/// </summary>
		[NinjaScriptProperty]
		[Range(0, 100)]
		[Display(Name = "Filter naked VPOC's", Description = "Enter an integer value here, from 1-100 that will act as a vpoc filter", Order = 5, GroupName = "Profiles - Naked POCs")]
		public int showNakedVPOCsFilter { get; set; }	

		/// <summary>
		/// A pixel distance that the grid limits to 0 to 1000.
		/// </summary>
		[NinjaScriptProperty]
		[Range(0, 1000)]
		[Display(Name = "Extend naked POC line right", Description = "Enter an integer value (pixels) here that will be used to extend the naked POC line right, past the last bar", Order = 6, GroupName = "Profiles - Naked POCs")]
		public int ExtendNakedPOCLineRight { get; set; }	
				
		/// <summary>
		/// A script parameter, unlike the other value-area options, which are plain settings.
		/// </summary>
		[Display(Name = "Calculate", Description = "Enables the calculation of the value area in the profiles", Order = 0, GroupName = "Profiles - Value area")]
		[NinjaScriptProperty]
		public bool VACalculate { get; set; }	

		/// <summary>
		/// Held as a fraction rather than a whole percentage, like the examples in its description.
		/// No Range attribute keeps it within 0 to 1.
		/// </summary>
		[Display(Name = "Percentage of volume in VA", Order = 400, GroupName = "Profiles - Value area", Description = "Typically 0.683, or .7")]
		public double PctOfVolumeInVA { get; set; }		
	
		[Display(Name = "Use VA colours in profiles", Order = 5, GroupName = "Profiles - Value area", Description = "Use the alternative colours for VA")]
		public bool VAShow { get; set; }	

		/// <summary>
		/// A change multiplier, not a bar count, despite its name. Its description equates 0.1 with
		/// 10%. Range stops negative entries.
		/// </summary>
		[Display(Name = "Recalculate on change", Order = 500, GroupName = "Profiles - Value area", Description = "The value area will be recalculated when volume changes by this multiplier 0.1 being equal to 10%\nIt is inneficient and unnecessary to calculate the value area too often")]
		[Range(0, int.MaxValue)]
		public double VARecalcPeriod { get; set; }	
		
		/// <summary>
		/// Turns projection of unbroken value areas into zones on or off. The next settings, Orders
		/// 120 to 140, shape those zones.
		/// </summary>
		[Display(Name = "Show unbroken value areas as zones", Description = "Projects unbroken value areas forward from the bar they were created on", Order = 100, GroupName = "Profiles - Value area")]
		public bool VAShowUnbroken { get; set; }	
	
		/// <summary>
		/// Only relevant with constant-width ladder blocks enabled, per its own label.
		/// </summary>
		[Display(Name = "Show border around the VA in ladder mode", Description = "Draws a border in the VA colours around the VA in ladder mode", Order = 110, GroupName = "Profiles - Value area")]
		public bool VAShowBorder { get; set; }	

		/// <summary>
		/// An integer from 0 to 100, a different scale from varyOpacitywithVolumeMinOpacity, which
		/// uses 0 to 1.
		/// </summary>
		[Display(Name = "  ↪ zone opacity", Description = "", Order = 120, GroupName = "Profiles - Value area")]
		[Range(0, 100)]
		public int VAOpactiy { get; set; }		

		/// <summary>
		/// A NinjaTrader Stroke, which bundles brush, dash style and width into one setting.
		/// </summary>
		[Display(Name = "  ↪ zone appearance", Description = "", Order = 130, GroupName = "Profiles - Value area")]
		public Stroke VAappearance { get; set; }

		/// <summary>
		/// A pixel extension limited to 0 to 1000, with the same range as the naked POC extension.
		/// </summary>
		[Display(Name = "Extend zone right", Description = "Enter an integer value (pixels) here that will be used to extend the naked POC line right, past the last bar", Order = 140, GroupName = "Profiles - Value area")]
		[NinjaScriptProperty]
		[Range(0, 1000)]
		public int VAExtendZoneRight { get; set; }	
		
	
		/// <summary>
		/// A script parameter. The cap below only matters when this is on.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "Use relative widths for profiles", Description = "Vary the profile widths according to the total volumes seen in recent bars", Order = 5, GroupName = "Profiles")]
		public bool UseRelativeWidthsForProfiles { get; set; }	
		
		/// <summary>
		/// A per-price volume cap. Range stops negative values, and it is a script parameter.
		/// </summary>
		[Range(0, int.MaxValue)]
		[Display(Name = "  ↪ limit max vol per price to", Order = 6, Description = "Prevent a single large volumes at price scaling out all other bars on screen (caps max vol scale at price)", GroupName = "Profiles")]
		[NinjaScriptProperty]
		public int UseRelativeWidthsForProfilesLimit { get; set; }	
		
		/// <summary>
		/// Switches to fixed-width ladder blocks. The gap setting below tunes it.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "Use constant size blocks for width (ladder view)", Description = "Provides for a traditional volume ladder style view", Order = 3, GroupName = "Profiles")]
		public bool UseConstantBlockWidthsForProfiles { get; set; }	

		/// <summary>
		/// Has no Range attribute, so negative padding is not rejected by the grid.
		/// </summary>
		[Display(Name = "  ↪ gap between bars in ladder mode (padding)", Description = "Customise the gap between the ladder bars", Order = 4, GroupName = "Profiles")]
		public int UseConstantBlockWidthsForProfilesGap { get; set; }	

		/// <summary>
		/// Master switch for the delta histogram. The three settings below, Orders 56 to 58, only
		/// refine it.
		/// </summary>
		[Display(Name = "Show delta histogram inside profiles", Order = 55, GroupName = "Profiles")]
		[NinjaScriptProperty]
		public bool ShowDeltaHistogramInProfiles { get; set; }	
		
		[Display(Name = "  ↪ histogram right to left", Description = "Show outside of profile, rather than inside", Order = 56, GroupName = "Profiles")]
		public bool ShowDeltaHistogramInProfilesLeftToRight { get; set; }	
		
		[Display(Name = "  ↪ show number for delta poc", Description = "If numbers are on, show max delta number", Order = 57, GroupName = "Profiles")]
		public bool ShowDeltaHistogramInShowDeltaPOC { get; set; }	
		
		[Display(Name = "  ↪ show all numbers if show numbers is on", Description = "If numbers are on, show all delta number", Order = 58, GroupName = "Profiles")]
		public bool ShowDeltaHistogramInShowDeltaNumbers { get; set; }	
	
		/// <summary>
		/// A script parameter, so a change in the grid can alter the parameter set the indicator is
		/// created with.
		/// </summary>
		[Display(Name = "Use anti-aliasing", Order = 20, Description  = "Higher quality shapes, but at a small performance cost", GroupName = "Profiles - appearance")]
		[NinjaScriptProperty]
		public bool useAntiAliasing { get; set; }		
		
		/// <summary>
		/// A SimpleFont, which holds family, size and style together. Its size is described as a
		/// maximum when scaling to fit.
		/// </summary>
		[Display(Name = "Default font", Order=24, Description = "The default font for text The font size will be the MAX when scaling to fit.", GroupName = "Profiles - appearance")]
		public SimpleFont defaultFont { get; set; }
		
		/// <summary>
		/// Unlike defaultFont, this font is a script parameter.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "Number font", Order = 25, Description = "The font for numbers when showing numbers in profiles. The set size will be the MAX when scaling to fit.", GroupName = "Profiles - appearance")]
		public SimpleFont numbersFont { get; set; }
		
		/// <summary>
		/// Range limits it to 0 through 100 in the grid, although its description speaks of +/-
		/// adjustment.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "Number font size modifier", Order = 26, Description = "If you have a screen (for example, 4k, which NT does not support very well), where the fonts render too small/large. It may be +/-", GroupName = "Profiles - appearance")]
		[Range(0, 100)]
		public float numbersFontModifier { get; set; }	



		/// <summary>
		/// Turns volume-based opacity of profile backgrounds on or off.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "Vary opacity based on volume/delta @ level", Order = 300, Description = "Vary the opacity of background colours in the profile according to level of volume/delta", GroupName = "Profiles - appearance")]
		public bool varyOpacitywithVolume { get; set; }
		
		/// <summary>
		/// A floor on opacity expressed as a fraction from 0 to 1, where 0.2 means 20% opacity.
		/// </summary>
		[Display(Name = "  ↪ Min opacity", Order = 301, Description = "Limits min opacity to prevent from making too faint", GroupName = "Profiles - appearance")]
		[Range(0, 1)]
		public float varyOpacitywithVolumeMinOpacity { get; set; }
		
		/// <summary>
		/// Candle-level counterpart of the profile opacity option above.
		/// </summary>
		[Display(Name = "Vary candle opacity based on volume/delta @ level", Order = 302, Description = "Vary the opacity of background colours of the candle according to overall volume", GroupName = "Profiles - appearance")]
		[NinjaScriptProperty]
		public bool varyCandleOpacitywithVolume { get; set; }
		
		/// <summary>
		/// Enables the trail marking of recently visited prices. Its duration and colour follow.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "Enable price trails", Order = 400, Description = "Vary the opacity of recently visited prices", GroupName = "Profiles - appearance")]
		public bool PriceTrails { get; set; }		
	
		/// <summary>
		/// Trail length in milliseconds. It has no Range, so zero or negative values are accepted.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "  ↪ duration in ms", Order = 405, Description = "", GroupName = "Profiles - appearance")]
		public int PriceTrailsMS { get; set; }		
	
		/// <summary>
		/// A WPF Brush cannot go through XML serialization directly, so it is excluded here and
		/// saved through the string twin below.
		/// </summary>
		[XmlIgnore()]
		[Display(Name = "  ↪ colour", Description = "The colour to mark trail with", Order = 407, GroupName = "Profiles - appearance")]
		public System.Windows.Media.Brush PriceTrailBrush { get; set; }
		/// <summary>
		/// Hidden from the property grid, so the user only sees the brush. This string is what gets
		/// persisted and restored.
		/// </summary>
		[Browsable(false)]
		public string PriceTrailBrushSerialize
		{
			// Turns the current brush into NinjaTrader's string form when the settings are saved.
			get { return Serialize.BrushToString(PriceTrailBrush); }
			// Rebuilds the brush from the saved string when the settings are loaded, replacing
			// whatever brush was set before.
			set { PriceTrailBrush = Serialize.StringToBrush(value); }
		}
		
		/// <summary>
		/// A script parameter that switches profiles to a flat left edge. The option below only
		/// refines it.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "Traditional flat edge profiles", Description = "Sets a traditional flat left edge profile shape", Order = 30, GroupName = "Profiles - appearance")]
		public bool useFlatEdgeProfiles { get; set; }	

		[Display(Name = "  ↪  show numbers outside of the profile", Description = "draws the numbers to the other side of the candle, outside of the profile", Order = 31, GroupName = "Profiles - appearance")]
		public bool useFlatEdgeProfilesOutsideNumbers { get; set; }	
		
		/// <summary>
		/// A script parameter for the sell-left, buy-right layout. The centring option below is
		/// also a script parameter.
		/// </summary>
		[Display(Name = "Sell vol on left, buy on right", Description = "Shows a profile shape with sell volume on the left and buy volume on the right", Order = 40, GroupName = "Profiles - appearance")]
		[NinjaScriptProperty]
		public bool SellVolonLeftBuyOnRight { get; set; }		

		[NinjaScriptProperty]
		[Display(Name = "  ↪ center on native candle", Order = 50, GroupName = "Profiles - appearance")]
		public bool SellVolonLeftBuyOnRightCentreOnCandle { get; set; }			

		/// <summary>
		/// Order 1 puts direction first in the appearance group, ahead of the candle shift at Order
		/// 2.
		/// </summary>
		[Display(Name = "Show profiles right to left", Order = 1, GroupName = "Profiles - appearance")]
		[NinjaScriptProperty]
		public bool showProfilesRighttoLeft { get; set; }		
		
		/// <summary>
		/// A signed bar offset: negative values move profiles back and positive values move them
		/// forward. No Range limits how far.
		/// </summary>
		[NinjaScriptProperty]
		[Display(Name = "Candle offset (shift)", Description = "Used to short the display of profiles 1 or more candles back, or forward (use -/+ integer)", Order = 2, GroupName = "Profiles - appearance")]
		public int showProfilesCandleShift { get; set; }			
		
		/// <summary>
		/// A script parameter that highlights the POC. The colour and border Strokes further down
		/// style it.
		/// </summary>
		[Display(Name = "Show POC", Description = "Highlight the POC level in the bar", Order = 70, GroupName = "Profiles")]
		[NinjaScriptProperty]
		public bool showPOC { get; set; }		
	
		/// <summary>
		/// A Stroke, so colour, dash and width are set together.
		/// </summary>
		[Display(Name = "POC Colour", Order = 180, GroupName = "Profiles - appearance")]
		public Stroke PocColour{ get; set; }
		
		/// <summary>
		/// Only takes effect when the POC has neither a border nor a fill, per its label.
		/// </summary>
		[Display(Name = "Use POC Colour for numbers if no border/fill", Order=182, GroupName = "Profiles - appearance")]
		public bool PocColourforNumbers { get; set; }
		
		/// <summary>
		/// A separate Stroke for the POC outline, independent of PocColour.
		/// </summary>
		[Display(Name = "POC border Colour", Description = "POC border colour", Order = 190, GroupName = "Profiles - appearance")]
		public Stroke PocBorderColour{ get; set; }	
		
		/// <summary>
		/// Draws a traditional candle inside the profile. The Stroke below styles it.
		/// </summary>
		[Display(Name = "Show Open/Close inner candle", Description = "Show a traditional candle in the profile", Order = 200, GroupName = "Profiles - appearance")]
		public bool showOpenCloseInnerCandle { get; set; }	
		
		/// <summary>
		/// A Stroke, so colour, dash and width of the inner candle are set together.
		/// </summary>
		[Display(Name = "Open/Close inner candle style", Order = 210, GroupName = "Profiles - appearance")]
		public Stroke OpenCloseInnerCandleStyle { get; set; }		
		
		/// <summary>
		/// A script parameter that fills the profile cells with colour.
		/// </summary>
		[Display(Name = "Fill cells with colour", Order = 96, Description = "Fills the profile cell levels with colour", GroupName = "Profiles - appearance")]
		[NinjaScriptProperty]
		public bool fillCells { get; set; }		
		
		/// <summary>
		/// Applies delta colouring to the volume histogram.
		/// </summary>
		[Display(Name = "Use delta colouring for volume", Order = 98, Description = "Colour the volume histogram using the delta colouring", GroupName = "Profiles - appearance")]
		public bool useDeltaColouringforVolume { get; set; }		
		
		/// <summary>
		/// Gradient strength, limited to -1 through 1 by the Range attribute.
		/// </summary>
		[Display(Name = "Gradient strength for candles", Description = "Number between -1 and 1, for bar colour gradient used in larger candles on the chart, including the data grid candles", Order = 98, GroupName = "Profiles - appearance")]
		[Range(-1, 1)]
		public double barColourGradientStrength { get; set; }		
		
		/// <summary>
		/// A script parameter, because turning borders off changes drawing work as well as looks.
		/// </summary>
		[Display(Name = "Draw cell borders", Order = 100, Description = "Draw borderw around cells (can be disabled for personal preference or performance reasons)", GroupName = "Profiles - appearance")]
		[NinjaScriptProperty]
		public bool drawBorder { get; set; }		


		/// <summary>
		/// Switches on the colour override for the last traded level. The brush below supplies the
		/// colour.
		/// </summary>
		[Display(Name = "Overide colour for current price level", Description = "Marks the level price traded at last with the relevant colour", Order = 220, GroupName = "Profiles - appearance")]
		public bool OveridebarColourForCurrentPrice { get; set; }		
		
		/// <summary>
		/// Same XmlIgnore pattern as the trail brush: the Brush itself is not written, only its
		/// string twin.
		/// </summary>
		[XmlIgnore()]
		[Display(Name = "Current price bar colour", Description = "The colour to mark the last traded price with", Order = 240, GroupName = "Profiles - appearance")]
		public System.Windows.Media.Brush CurrentPriceBrush { get; set; }
		/// <summary>
		/// Hidden string form of CurrentPriceBrush, used only to save and restore it.
		/// </summary>
		[Browsable(false)]
		public string CurrentPriceBrushSerialize
		{
			// Serializes the brush to NinjaTrader's string form when saving.
			get { return Serialize.BrushToString(CurrentPriceBrush); }
			// Restores the brush from its saved string when loading.
			set { CurrentPriceBrush = Serialize.StringToBrush(value); }
		}

		/// <summary>
		/// An alternative marking of the last traded price that draws a rectangle. It is
		/// independent of the colour override above.
		/// </summary>
		[Display(Name = "Show price marker rectangle for current price level", Description = "Marks the last traded price with a rectangle", Order = 250, GroupName = "Profiles - appearance")]
		public bool showPriceMarkerForCurrentPrice { get; set; }			
	}
}
