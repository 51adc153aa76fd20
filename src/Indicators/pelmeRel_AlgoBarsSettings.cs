/*
 * Declares the pelmeRel indicator's user settings as auto-properties whose attributes control how
 * they appear in the property grid and what gets saved with the chart. Display sets each label,
 * group and sort order, Range bounds numeric input, ReadOnly and Browsable(false) lock or hide
 * entries, and XmlIgnore leaves values out of XML persistence. Two algo-bar alert groups, #1 and
 * #2, share one layout: ten condition strings, an action set (voice, audio, marker, paint, trade
 * flags) and a signal name, with identical Order values. The partial class implements
 * IProfileBarsAccessor, and every member here only carries a value and its metadata.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript.AddOns;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{

    public partial class pelmeRel : Indicator,IProfileBarsAccessor
    {
        /// <summary>
        /// Order 1 places this first in the Bars group, ahead of the relative-calculation minimum
        /// at Order 10.
        /// </summary>
        [Display(Name = "Show nullstyle chartstyle warning", Description = "Do not show the native bars warning on startup", Order = 1, GroupName = "Bars")]
        public bool showBarsNullStyleWarning { get; set; }
        /// <summary>
        /// The grid accepts only whole numbers from 0 to 9999. The value is a bar count, not a time
        /// span.
        /// </summary>
        [Range(0, 9999)]
        [Display(Name = "Min bars for relative calculations", Description = "Many values in pelmeRel are calcuated 'relative' to what you see on the screen. Profile widths (if enabled), colour shading, etc. To ensure a minimum number of bars is used for the calculation (instead of what is currently displayed), please set this value", Order = 10, GroupName = "Bars")]
        public int minBarsForRelativeCalculations { get; set; }


        /// <summary>
        /// Nothing here parses or checks the expression, so any text is accepted, including an
        /// empty one. It is the only custom-value slot declared in this class.
        /// </summary>
        [Display(Name = "Custom value 1", Description = "Calculate a custom value from an Algobars expression, which can be used as a variable in algobars conditions for alerts, triggers, evaluations, etc. as ALGOBARSCUSTOMVALUE1", Order = 10, GroupName = "Algo bars - Custom values")]
        public string ABCustomValue1 { get; set; }


        #region algoaudio



        /// <summary>
        /// Master switch for group #1. Order 00 is just 0, so it sorts above the conditions at
        /// Orders 10 to 28.
        /// </summary>
        [Display(Name = "Enable", Description = "Alert on bars with specific conditions", Order = 00, GroupName = "Algo bars - #1")]
        public bool AB1Enabled { get; set; }

        /// <summary>
        /// The ten condition strings step their Order by two, so Condition #n sorts at 10 + (n − 1)
        /// × 2. For example, Condition #10 lands at 10 + 9 × 2 = 28, and the odd slots between
        /// conditions stay unused.
        /// </summary>
        [Display(Name = "Condition #1", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 10, GroupName = "Algo bars - #1")]
        public string AB1Criteria1 { get; set; }

        [Display(Name = "Condition #2", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 12, GroupName = "Algo bars - #1")]
        public string AB1Criteria2 { get; set; }

        [Display(Name = "Condition #3", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 14, GroupName = "Algo bars - #1")]
        public string AB1Criteria3 { get; set; }

        [Display(Name = "Condition #4", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 16, GroupName = "Algo bars - #1")]
        public string AB1Criteria4 { get; set; }

        [Display(Name = "Condition #5", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 18, GroupName = "Algo bars - #1")]
        public string AB1Criteria5 { get; set; }


        [Display(Name = "Condition #6", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 20, GroupName = "Algo bars - #1")]
        public string AB1Criteria6 { get; set; }

        [Display(Name = "Condition #7", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 22, GroupName = "Algo bars - #1")]
        public string AB1Criteria7 { get; set; }

        [Display(Name = "Condition #8", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 24, GroupName = "Algo bars - #1")]
        public string AB1Criteria8 { get; set; }

        [Display(Name = "Condition #9", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 26, GroupName = "Algo bars - #1")]
        public string AB1Criteria9 { get; set; }

        [Display(Name = "Condition #10", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 28, GroupName = "Algo bars - #1")]
        public string AB1Criteria10 { get; set; }

        /// <summary>
        /// Orders 50 and 51 put the voice and audio actions directly after the last condition at
        /// 28.
        /// </summary>
        [Display(Name = "Voice alert", Description = "Speaks this text when the alert triggers", Order = 50, GroupName = "Algo bars - #1")]
        public string AB1VoiceAlert { get; set; }

        [Display(Name = "Audio alert", Description = "Plays the selected .wav audio file", Order = 51, GroupName = "Algo bars - #1")]
        public string AB1AudioAlert { get; set; }

        /// <summary>
        /// The marker text comes from the Signal name setting, so an empty name gives a marker with
        /// no label.
        /// </summary>
        [Display(Name = "Chart marker", Description = "Places a marker on the chart using the 'Signal name' when this alert is triggered", Order = 55, GroupName = "Algo bars - #1")]
        public bool AB1ChartMarker { get; set; }

        [Display(Name = "Paint bar", Description = "Use native paint bar colouring", Order = 56, GroupName = "Algo bars - #1")]
        public bool AB1PaintBar { get; set; }

        [Display(Name = "Paint background", Description = "Use native paint bar colouring", Order = 57, GroupName = "Algo bars - #1")]
        public bool AB1PaintBackground { get; set; }

        /// <summary>
        /// XmlIgnore keeps this Brush out of the saved XML. The hidden string below has no
        /// XmlIgnore, so it is the member of this pair that is written.
        /// </summary>
        [Display(Name = "Chart marker brush", Description = "", Order = 58, GroupName = "Algo bars - #1")]
        [XmlIgnore()]
        public Brush AB1ChartMarkerBrush { get; set; }
        /// <summary>
        /// Browsable(false) hides this string from the grid, but it is still serialized with the
        /// chart.
        /// </summary>
        [Browsable(false)]
        public string AB1ChartMarkerBrushSerialize
        {
        	get { return Serialize.BrushToString(AB1ChartMarkerBrush); }
        	set { AB1ChartMarkerBrush = Serialize.StringToBrush(value); }
        }
        /// <summary>
        /// No Range is set, so the grid accepts any float here. Order 59 places it between the
        /// brush (58) and the above/below choice (60).
        /// </summary>
        [Display(Name = "  ↪ Opacity", Order = 59, GroupName = "Algo bars - #1")]
        public float AB1ChartMarkerBrushOpacity { get; set; }

        /// <summary>
        /// true means above the bar and false means below, as the label states. This shares Order
        /// 60 with AB1SignalName, so Order alone does not decide which of the two is listed first.
        /// </summary>
        [Display(Name = "Above bar? (Below, if false)", Description = "Should we place the marker above or below the bar", Order = 60, GroupName = "Algo bars - #1")]
        public bool AB1ChartMarkerAboveBelow { get; set; }

        /// <summary>
        /// SELL at Order 100 and BUY at 101 put the trade flags last in the group. They are
        /// independent bools, so both can be set at the same time.
        /// </summary>
        [Display(Name = "Take trade SELL (algo helper)", Description = "Will place a trade as long as algo helper is enabled and armed for long/short", Order = 100, GroupName = "Algo bars - #1")]
        public bool AB1TakeTradeSELL { get; set; }
        [Display(Name = "Take trade BUY (algo helper)", Description = "Will place a trade as long as algo helper is enabled and armed for long/short", Order = 101, GroupName = "Algo bars - #1")]
        public bool AB1TakeTradeBUY { get; set; }


        /// <summary>
        /// Order 60 equals AB1ChartMarkerAboveBelow's, so this name sits among the marker settings
        /// rather than beside the conditions.
        /// </summary>
        [Display(Name = "Signal name", Description = "What do you want to call this signal/alert? This will appear as the alert text on chart is enabled.", Order = 60, GroupName = "Algo bars - #1")]
        public string AB1SignalName { get; set; }

        #endregion
        /// <summary>
        /// Group #2 repeats group #1 with the same Orders. Only GroupName differs, so each group's
        /// values are stored and shown separately.
        /// </summary>
        [Display(Name = "Enable", Description = "Alert on bars with specific conditions", Order = 00, GroupName = "Algo bars - #2")]
        public bool AB2Enabled { get; set; }

        [Display(Name = "Condition #1", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 10, GroupName = "Algo bars - #2")]
        public string AB2Criteria1 { get; set; }

        [Display(Name = "Condition #2", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 12, GroupName = "Algo bars - #2")]
        public string AB2Criteria2 { get; set; }

        [Display(Name = "Condition #3", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 14, GroupName = "Algo bars - #2")]
        public string AB2Criteria3 { get; set; }

        [Display(Name = "Condition #4", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 16, GroupName = "Algo bars - #2")]
        public string AB2Criteria4 { get; set; }

        [Display(Name = "Condition #5", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 18, GroupName = "Algo bars - #2")]
        public string AB2Criteria5 { get; set; }

        [Display(Name = "Condition #6", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 20, GroupName = "Algo bars - #2")]
        public string AB2Criteria6 { get; set; }

        [Display(Name = "Condition #7", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 22, GroupName = "Algo bars - #2")]
        public string AB2Criteria7 { get; set; }

        [Display(Name = "Condition #8", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 24, GroupName = "Algo bars - #2")]
        public string AB2Criteria8 { get; set; }

        [Display(Name = "Condition #9", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 26, GroupName = "Algo bars - #2")]
        public string AB2Criteria9 { get; set; }

        [Display(Name = "Condition #10", Description = "criteria which must be met (see website documnetation for all available criteria)", Order = 28, GroupName = "Algo bars - #2")]
        public string AB2Criteria10 { get; set; }

        [Display(Name = "Voice alert", Description = "Speaks this text when the alert triggers", Order = 50, GroupName = "Algo bars - #2")]
        public string AB2VoiceAlert { get; set; }

        [Display(Name = "Audio alert", Description = "Plays the selected .wav audio file", Order = 51, GroupName = "Algo bars - #2")]
        public string AB2AudioAlert { get; set; }

        [Display(Name = "Chart marker", Description = "Places a marker on the chart using the 'Signal name' when this alert is triggered", Order = 55, GroupName = "Algo bars - #2")]
        public bool AB2ChartMarker { get; set; }

        [Display(Name = "Paint bar", Description = "Use native paint bar colouring", Order = 56, GroupName = "Algo bars - #2")]
        public bool AB2PaintBar { get; set; }

        [Display(Name = "Paint background", Description = "Use native paint bar colouring", Order = 57, GroupName = "Algo bars - #2")]
        public bool AB2PaintBackground { get; set; }

        /// <summary>
        /// The attributes are listed in a different order than for AB1ChartMarkerBrush. That has no
        /// effect: the brush is still left out of XML and sorts at Order 58.
        /// </summary>
        [XmlIgnore()]
        [Display(Name = "Chart marker brush", Description = "", Order = 58, GroupName = "Algo bars - #2")]
        public Brush AB2ChartMarkerBrush { get; set; }
        /// <summary>
        /// Hidden from the grid but still serialized, like AB1ChartMarkerBrushSerialize.
        /// </summary>
        [Browsable(false)]
        public string AB2ChartMarkerBrushSerialize
        {
        	get { return Serialize.BrushToString(AB2ChartMarkerBrush); }
        	set { AB2ChartMarkerBrush = Serialize.StringToBrush(value); }
        }
        /// <summary>
        /// No Range here either, so any float value passes the grid.
        /// </summary>
        [Display(Name = "  ↪ Opacity", Order = 59, GroupName = "Algo bars - #2")]
        public float AB2ChartMarkerBrushOpacity { get; set; }
        [Display(Name = "Above bar? (Below, if false)", Description = "Should we place the marker above or below the bar", Order = 60, GroupName = "Algo bars - #2")]
        public bool AB2ChartMarkerAboveBelow { get; set; }

        [Display(Name = "Take trade SELL (algo helper)", Description = "Will place a trade as long as algo helper is enabled and armed for long/short", Order = 100, GroupName = "Algo bars - #2")]
        public bool AB2TakeTradeSELL { get; set; }
        [Display(Name = "Take trade BUY (algo helper)", Description = "Will place a trade as long as algo helper is enabled and armed for long/short", Order = 101, GroupName = "Algo bars - #2")]
        public bool AB2TakeTradeBUY { get; set; }

        [Display(Name = "Signal name", Description = "What do you want to call this signal/alert? This will appear as the alert text on chart is enabled.", Order = 60, GroupName = "Algo bars - #2")]
        public string AB2SignalName { get; set; }

        /// <summary>
        /// ReadOnly together with XmlIgnore means a value set at run time is displayed but cannot
        /// be edited. It is never written to or restored from the saved chart.
        /// </summary>
        [Display(Name = "Build", Description = "", Order = 99, GroupName = "Licensing")]
        [XmlIgnore()]
        [ReadOnly(true)]
        public long build { get; set; }

        /// <summary>
        /// XmlIgnore without ReadOnly lets the user edit this field in the grid, but the edit is
        /// not kept once the chart is saved and reloaded.
        /// </summary>
        [XmlIgnore()]
        [Display(Name = "Build date", Description = "", Order = 100, GroupName = "Licensing")]
        public string ReleaseDate { get; set; }

        /// <summary>
        /// This and the two documentation fields that follow share the same pattern: editable,
        /// never persisted. Their Orders 101 to 103 put them at the bottom of the Licensing group.
        /// </summary>
        [XmlIgnore()]
        [Display(Name = "Licensing & support", Description = "", Order = 101, GroupName = "Licensing")]
        public string LicensingandSupport { get; set; }

        [Display(Name = "Documentation", Description = "", Order = 102, GroupName = "Licensing")]
        [XmlIgnore()]
        public string LicensingandSupportDocumentation { get; set; }

        [Display(Name = "Release notes", Description = "", Order = 103, GroupName = "Licensing")]
        [XmlIgnore()]
        public string LicensingandSupportReleasenotes { get; set; }

      
//Licensing:

        [ReadOnly(true)]
        [Display(Name = "product SKU", Order = 1, GroupName = "Licensing")]
        public string productSKU { get; set; }

        /// <summary>
        /// ReadOnly without XmlIgnore, as with productSKU above, so the value is locked in the grid
        /// but still saved with the chart, unlike build.
        /// </summary>
        [Display(Name = "product version", Order = 2, GroupName = "Licensing")]
        [ReadOnly(true)]
        public string productVersion { get; set; }

        /// <summary>
        /// This is editable and persisted, and it is flagged as a NinjaScript parameter. Order 3 is
        /// followed by machineID at 5, leaving 4 unused.
        /// </summary>
        [NinjaScriptProperty]

        [Display(Name = "Product key", Order = 3, GroupName = "Licensing")]
        public string productKey { get; set; }

        /// <summary>
        /// This is also a NinjaScript parameter and stays editable in the grid.
        /// </summary>
        [Display(Name = "Machine ID", Order = 5, GroupName = "Licensing")]
        [NinjaScriptProperty]
        public string machineID { get; set; }

        /// <summary>
        /// Order 0 makes this the first entry in the Data group. Its type is the
        /// BarProfileDataResolution enum, so the grid offers only that enum's members.
        /// </summary>
        [NinjaScriptProperty]
        [Display(Name = "Histoical data resolution", Description = "Resolution for initial data load (Minute will be quicker on long term charts). Delta can only be approximated for load with Minute data.", GroupName = "Data", Order = 0)]
        public BarProfileDataResolution DataResolution { get; set; }

        /// <summary>
        /// Range allows 0 to 9 decimals, so 0 limits volumes to whole numbers.
        /// </summary>
        [Display(Name = "Crypto - max volume decimals", Description = "Max decimals to use with crypt volumes", Order = 20, GroupName = "Data")]
        [Range(0, 9)]
        public int DataCryptomaxvolumedecimals { get; set; }

        /// <summary>
        /// Order 16 with its sub-setting at 17 keeps the pair together, after the block-trade
        /// entries at 5 to 14.
        /// </summary>
        [Display(Name = "Reduce price steps", Description = "Combine ticks into fewer bars (useful for high tick volatile instruments like NQ)", Order = 16, GroupName = "Data")]
        public bool ReducePriceSteps { get; set; }

        /// <summary>
        /// The lower bound of 0 is inclusive, so 0 passes the grid check. The value is a price
        /// step, not a tick count.
        /// </summary>
        [Display(Name = "  ↪ Price resolution", Description = "Combine ticks into fewer bars (useful for high tick volatile instruments like NQ)", Order = 17, GroupName = "Data")]
        [Range(0D, double.MaxValue)]
        public double ReducePriceSteps_priceResolution { get; set; }

        /// <summary>
        /// Orders 2018 and 2019 place this pair after any Profiles entries with lower Orders.
        /// </summary>
        [Display(Name = "Auto-aggregate on zoom", Description = "Automatically combine price levels when zoomed out vertically for better readability", Order = 2018, GroupName = "Profiles")]
        public bool AutoAggregateZoom { get; set; }

        /// <summary>
        /// The integer Range of 1 to 20 is applied to a float, so fractional values such as 2.5
        /// fall within bounds and 0.5 does not.
        /// </summary>
        [Display(Name = "  ↪ Min pixels per level", Description = "Minimum pixel height per price level before aggregation kicks in", Order = 2019, GroupName = "Profiles")]
        [Range(1, 20)]
        public float AutoAggregateMinPixels { get; set; }

        /// <summary>
        /// ReadOnly without XmlIgnore: the key cannot be edited in the grid, but it is saved with
        /// the chart. Order 200 puts it last in the Data group.
        /// </summary>
        [Display(Name = "Remote plots (context key)", Description = "Unique key for this instance for remote plots", Order = 200, GroupName = "Data")]
        [ReadOnly(true)]
        public string contextKey { get; set; }
        /// <summary>
        /// This is a NinjaScript parameter. At Order 50 it sorts after crypto decimals (20) and
        /// before the context key (200).
        /// </summary>
        [NinjaScriptProperty]
        [Display(Name = "Reconstruct tape", Description = "Will attempt to reconstruct a CME type tape to it's original order block sizes", GroupName = "Data", Order = 50)]
        public bool ReconstructTape { get; set; }

        /// <summary>
        /// Within the Data group the Orders run resolution 0, sweep ticks 2, this threshold 5,
        /// alert #1 at 10 with its announcement at 12, and alert #2 at 13 with its announcement at
        /// 14.
        /// </summary>
        [Display(Name = "Min block Trade size (primary instrument)", Description = "Min size to be considered a block trade", Order = 5, GroupName = "Data")]
        [Range(0, float.MaxValue)]
        public float BlockTrades { get; set; }
        /// <summary>
        /// BlockTrades1 and BlockTrades2 are independent thresholds. No rule here requires #2 to be
        /// larger than #1 or either to exceed BlockTrades.
        /// </summary>
        [Display(Name = "Block Trade size #1 alert > size", Description = "Blocks over this size will be alerted", Order = 10, GroupName = "Data")]
        [Range(0, float.MaxValue)]
        public float BlockTrades1 { get; set; }
        /// <summary>
        /// Free text with no checks. An empty string is accepted.
        /// </summary>
        [Display(Name = "  ↪ announcement", Description = "Speak this alert when block is detected", Order = 12, GroupName = "Data")]
        public string BlockTrades1Announcement { get; set; }
        [Display(Name = "Block Trade size #2 alert > size", Description = "Blocks over this size will be alerted", Order = 13, GroupName = "Data")]
        [Range(0, float.MaxValue)]
        public float BlockTrades2 { get; set; }
        [Display(Name = "  ↪ announcement", Description = "Speak this alert when block is detected", Order = 14, GroupName = "Data")]
        public string BlockTrades2Announcement { get; set; }



        /// <summary>
        /// Range starts at 1, so 0 and negative tick counts are rejected by the grid.
        /// </summary>
        [Display(Name = "Ticks off market sweep", Description = "Show in sweep colours if trade sweeps X ticks off market", Order = 2, GroupName = "Data")]
        [Range(1, int.MaxValue)]
        public int TicksOffMarketSweep { get; set; }
        /// <summary>
        /// Order 1 leads the Data grid group. The property is also a NinjaScript parameter, unlike
        /// the grid's display options below.
        /// </summary>
        [Display(Name = "Show data grid", Description = "Shows the data grid along the bottom of the chart", Order = 1, GroupName = "Data grid")]
        [NinjaScriptProperty]
        public bool ShowDataGrid { get; set; }
        [Display(Name = "Always show legend", Description = "Always paints a legend, even if the bars are too small", Order = 500, GroupName = "Data grid")]
        public bool ShowDataGridAlwaysShowLegend { get; set; }
        [Display(Name = "Centre on native candle", Description = "Shows the data grid along the bottom of the chart", Order = 2, GroupName = "Data grid")]
        public bool ShowDataGridCentreOnCandle { get; set; }
        /// <summary>
        /// A bool only: it turns the compact number format on or off and sets no precision.
        /// </summary>
        [Display(Name = "Reduce numbers", Description = "compact, human-readable format numbers, i.e. 1.4k", Order = 3, GroupName = "Data grid")]
        public bool ShowDataGridReduceNumbers { get; set; }
        /// <summary>
        /// The border width is limited to whole values from 1 to 10, so 0 cannot be entered.
        /// </summary>
        [Display(Name = "Grid border width", Order = 4, GroupName = "Data grid")]
        [Range(1, 10)]
        public int ShowDataGridBorderWidth { get; set; }



        #region trade aids / situational awareness
        /// <summary>
        /// At Order 0 this sorts above the Show option at 10 and its sub-options at 20 and 24.
        /// </summary>
        [Display(Name = "Enable", Description = "Shows real-time alerts and market context/comments", Order = 0, GroupName = "Trade aids - Absorbtion tracking")]
        public bool AbsorptionTrackingEnabled { get; set; }
        [Display(Name = "Show", Description = "Shows real-time absorption", Order = 10, GroupName = "Trade aids - Absorbtion tracking")]
        public bool AbsorptionTrackingShow { get; set; }
        /// <summary>
        /// The "↪" label marks this as a sub-option of the Show entry above it.
        /// </summary>
        [Display(Name = "  ↪ Show bid & ask", Description = "Shows bid and ask prices too", Order = 20, GroupName = "Trade aids - Absorbtion tracking")]
        public bool AbsorptionTrackingShowBaA { get; set; }

        /// <summary>
        /// No Range is set, so any int, including a negative one, passes the grid.
        /// </summary>
        [Display(Name = "  ↪ min veritical space between A & B", Description = "Force a minimum space between the labels, vertically", Order = 24, GroupName = "Trade aids - Absorbtion tracking")]
        public int AbsorptionTrackingSpacing { get; set; }
        /// <summary>
        /// No Range is set, so negative values (shift one way) and positive values (shift the
        /// other) are both accepted.
        /// </summary>
        [Display(Name = "X-Adjust", Description = "Integer allowing x axis screen postition adjustment. Can be - or +", Order = 50, GroupName = "Trade aids - Absorbtion tracking")]
        public int AbsorptionTrackingXAdj { get; set; }
        /// <summary>
        /// The only member of its group. It shares the description text of the absorption Enable
        /// setting.
        /// </summary>
        [Display(Name = "Show", Description = "Shows real-time alerts and market context/comments", Order = 0, GroupName = "Trade aids - Situational awareness / alerts")]
        public bool SAalertsShow { get; set; }
        #endregion
    }
}
