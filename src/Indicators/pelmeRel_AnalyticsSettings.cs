/*
 * Declares the user-settable options of the pelmeRel indicator as auto-properties with no logic of
 * their own. The Display attributes sort them into property-grid sections: profile appearance,
 * order-flow parameters, statistics, voice alerts, data analytics, the ML interface, order-flow
 * sounds and time and sales. The attributes also control how NinjaTrader shows and stores each
 * value. Display sets the caption, group and sort position, Range bounds numeric input,
 * PropertyEditor swaps in a time picker, and NinjaScriptProperty makes a setting part of the
 * indicator's generated parameter list. The two brushes are saved through hidden string twins,
 * because WPF brushes cannot be XML-serialized directly.
 */
using NinjaTrader.Gui;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using SharpDX.Direct2D1;
using NinjaTrader.NinjaScript.OrderFlowCues;
using NinjaTrader.NinjaScript.AddOns;
using NinjaTrader.Cbi;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.Data;
using System.Windows.Media;
using NinjaTrader.Gui.Chart;
using SharpDX;
using MathNet.Numerics.Random;
using SharpDX.DirectWrite;
using MathNet.Numerics.Statistics;
using System.Net.Http;
using Newtonsoft.Json;
using MathNet.Numerics.LinearAlgebra.Single.Factorization;
using MathNet.Numerics.Optimization;
using SharpDX.Mathematics.Interop;
using System.Collections.Concurrent;
using SharpDX.Multimedia;
using ISessionIterator = NinjaTrader.Cbi.ISessionIterator;

namespace NinjaTrader.NinjaScript.Indicators
{
    public partial class pelmeRel : Indicator, IProfileBarsAccessor
    {
        #region appearance

        /// <summary>
        /// NinjaScriptProperty puts this opacity in the indicator's parameter list. Range accepts
        /// any non-negative int, and the caption gives the intended 0-100 scale.
        /// </summary>
        [Range(0, int.MaxValue)]
        [NinjaScriptProperty]
        [Display(Name = "Profile opacity (0-100)", Order = 6, GroupName = "Profiles - appearance")]
        public int transparency
        {
            get;
            set;
        }
        /// <summary>
        /// Has the same bounds as transparency: any non-negative int. It is also a
        /// NinjaScriptProperty, so changing it changes the indicator's parameters.
        /// </summary>
        [Range(0, int.MaxValue)]
        [NinjaScriptProperty]
        [Display(Name = "Inner candle opacity (0-100)", Description = "If inner candle vary opacity with volume/delta is off, and this option is set, sets the opacity of the inner profile candle", Order = 7, GroupName = "Profiles - appearance")]
        public int transparencyCandle
        {
            get;
            set;
        }
        /// <summary>
        /// A float fraction, not a 0-100 value like the two opacities above. Range(0, 1) keeps it
        /// between 0.0 and 1.0, so 0.25 means a quarter of full opacity.
        /// </summary>
        [NinjaScriptProperty]
        [Range(0, 1)]
        [Display(Name = "Min candle opacity (0.0-1.0)", Order = 8, GroupName = "Profiles - appearance")]
        public float MinCandletransparency
        {
            get;
            set;
        }

        /// <summary>
        /// Master switch for per-level imbalance display. The extra-bold option sorted directly
        /// after it (Order 68) is captioned as its sub-option.
        /// </summary>
        [NinjaScriptProperty]
        [Display(Name = "Show per level imbalances", Description = "Shows per level imbalances in the profile in the relevant colour", Order = 67, GroupName = "Profiles - appearance")]
        public bool showImbalance
        {
            get;
            set;
        }
        /// <summary>
        /// Has no NinjaScriptProperty attribute. It is still saved with the indicator's settings,
        /// but it stays out of the generated parameter list and the chart label.
        /// </summary>
        [Display(Name = "  ↪ extra bold imbalances", Description = "heavier font for additional visual impact", Order = 68, GroupName = "Profiles - appearance")]
        public bool imbalanceShowPerlevelImbalancesExtraBoldPOC { get; set; }
        #endregion

        #region parameters
        /// <summary>
        /// A NinjaScriptProperty, so the choice of buy/sell classification becomes part of the
        /// indicator's parameters and is shown with them.
        /// </summary>
        [NinjaScriptProperty]
        [Display(Name = "useUptickDowntick", Description = "Uses UptTick/DnTick for buy / sell detection in order flow (most reliable)", Order = 12, GroupName = "Parameters")]
        public bool useUptickDowntick
        {
            get;
            set;
        }


        /// <summary>
        /// Range 0-9999 caps the ranking lookback in bars. Its group name puts it in a separate
        /// "Parameters - Statistics" section.
        /// </summary>
        [Range(0, 9999)]
        [Display(Name = "Bars back to consider for ranking", Description = "The number of bars to use as a lookback period for 'rank' calculations. More bars may have a performance penalty", Order = 10, GroupName = "Parameters - Statistics")]
        public int Statistics_BarsBackPeriod
        {
            get;
            set;
        }
        #endregion

        #region profiles
        /// <summary>
        /// Both profile toggles in this region are NinjaScriptProperties, sorted at 160 and 170
        /// within the Profiles group.
        /// </summary>
        [NinjaScriptProperty]
        [Display(Name = "Plot Bar POCs", Description = "Show a running plot connecting per profile/bar VPOCS", Order = 160, GroupName = "Profiles")]
        public bool plotBarPOCs
        {
            get;
            set;
        }
        [NinjaScriptProperty]
        [Display(Name = "Show per bar stats", Description = "Show profile stats (text) under bar", Order = 170, GroupName = "Profiles")]
        public bool showPerbarStats
        {
            get;
            set;
        }
        #endregion

        #region alerts
        /// <summary>
        /// Order 0 places this switch first in the Alerts group. The voice setting, captioned as
        /// its sub-option, sorts directly under it.
        /// </summary>
        [Display(Name = "Enable voice Alerts", Description = "Must be enabled for voice alerts to be generated", GroupName = "Alerts", Order = 0)]
        public bool enableAlerts { get; set; }
        /// <summary>
        /// Order 1000 sorts this option after every other Alerts setting declared here.
        /// </summary>
        [Display(Name = "use global alerts", Description = "Alerts are shared amongst all pelmeRel instances", GroupName = "Alerts", Order = 1000)]
        public bool AlertsUseGlobal { get; set; }
        /// <summary>
        /// Holds the installed voice's name as free text. Nothing here checks it against the voices
        /// present on the system.
        /// </summary>
        [Display(Name = "  ↪ voice", Description = "Custom voice from installed voices in your system (default Microsoft Hazel Desktop)", GroupName = "Alerts", Order = 1)]
        public string enableAlertsVoice { get; set; }

        /// <summary>
        /// Plain string with no validation here. It shares sort Order 1 with the voice setting.
        /// </summary>
        [Display(Name = "Announcement suffix", Description = "Appends this message to voice alerts. Useful if generating multiple alerts from different timeframes, etc.", GroupName = "Alerts", Order = 1)]
        public string alert_suffix { get; set; }


        /// <summary>
        /// Typed as DateTime but edited through NinjaTrader's time editor, so the user sets a time
        /// of day. It pairs with AlertsEndTime.
        /// </summary>
        [Display(Name = "Start Time", Order = 5, GroupName = "Alerts")]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        public DateTime AlertsGoTime { get; set; }

        /// <summary>
        /// Of the two alert times, only this one carries NinjaScriptProperty. So only the end time
        /// is part of the generated parameter list.
        /// </summary>
        [NinjaScriptProperty]
        [Display(Name = "End Time", Order = 6, GroupName = "Alerts")]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        public DateTime AlertsEndTime { get; set; }
        #endregion

        #region dataanalytics
        /// <summary>
        /// Master switch for the data-analytics settings, sorted first in its group at Order 1.
        /// </summary>
        [Display(Name = "Enable", Description = "Enable data analytics", GroupName = "Data analytics", Order = 1)]
        public bool DAEnable { get; set; }

        [Display(Name = "License Key", Description = "Subscription key for DA", GroupName = "Data analytics", Order = 3)]
        public string DAKey { get; set; }

        [Display(Name = "Quality threshold", Description = "float between 0.1 & 1 - Places a quality throeshold on HC trades", GroupName = "Data analytics", Order = 3)]
        public float DAQualityThreshold { get; set; }

        [Display(Name = "Data Sampling rate", Description = "Reducing data to train on - faster training on larger periods, at the cost of discarding some data (random)", GroupName = "Data analytics", Order = 5)]
        public float DADataSamplingRate { get; set; }

        [Display(Name = "Signals performance report", Description = "Analyse generated signals on startup. May increase chart startup time.\nDumps data to Ninjascipt Output. Make sure you have the output window open", GroupName = "Data analytics", Order = 35)]
        public bool DAsignalsperformancereport { get; set; }

        [Display(Name = "  ↪ filter min trades", Description = "Analyse generated signals on startup. May increase chart startup time.\nDumps data to Ninjascipt Output. Make sure you have the output window open", GroupName = "Data analytics", Order = 36)]
        public int DAsignalsperformancereportMinTrades { get; set; }

        /// <summary>
        /// Range 0-5000 bounds how many live historical bars are backfilled at startup. Larger
        /// values lengthen chart loading, per its description.
        /// </summary>
        [Range(0, 5000)]
        [Display(Name = "Backfill bars on restart", Description = "Backfill a limited number of live historical bars on startup. May increase chart startup time.", GroupName = "Data analytics", Order = 32)]
        public int DABackfill { get; set; }

        /// <summary>
        /// Range(0, 1) makes this an opacity fraction, for example 0.5 for half-transparent legend
        /// colours.
        /// </summary>
        [Range(0, 1)]
        [Display(Name = "  ↪ base opacity", Description = "The default opacity for the coloured legend. 0 - 1", GroupName = "Data analytics", Order = 32)]
        public float DAShowBiasScoresOpacity { get; set; }

        [Display(Name = "Show BIAS plot overlay", Description = "Shows a plot of bias info over top of chart area", GroupName = "Data analytics", Order = 33)]
        public bool DAShowBiasPlotOverlay { get; set; }

        /// <summary>
        /// Entered as a time of day through the TimeEditorKey editor, in the chart's axis time zone
        /// rather than the exchange's.
        /// </summary>
        [Display(Name = "US Market open time", Description = "The time for your RTH US market open in your chart axis time zone. This will be the time for the US open, even if you are charting asia, europe, etc.", GroupName = "Data analytics", Order = 5)]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        public DateTime DAmktOpen { get; set; }

        [Display(Name = "Valid trade times - Start Time", Order = 6, Description = "The start and end time should cover your times of interest. Primary DA is only active, and learns, during these times", GroupName = "Data analytics")]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        public DateTime DAGoTime { get; set; }

        /// <summary>
        /// Forms the data-analytics time window with DAGoTime above. As with the alert times, only
        /// the end of the pair is a NinjaScriptProperty.
        /// </summary>
        [NinjaScriptProperty]
        [Display(Name = "Valid trade times - End Time", Order = 7, Description = "The start and end time should cover your times of interest. Primary DA is only active, and learns, during these times", GroupName = "Data analytics")]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        public DateTime DAEndTime { get; set; }

        [Display(Name = "Paint chart with market bias changes", Description = "Paints the background of the chart to show market bias changes", GroupName = "Data analytics", Order = 50)]
        public bool DABackBIAScolours { get; set; }

        [Display(Name = "Paint chart with regime changes", Description = "Paints the background of the chart to show market bias changes", GroupName = "Data analytics", Order = 52)]
        public bool DABacRegimecolours { get; set; }


        /// <summary>
        /// MarketBiasMode is an enum, so the property grid offers its named members as a drop-down.
        /// </summary>
        [Display(Name = "Bias mode", Description = "Scalp or trend - Affects the decisions made by the classifiers, targeting trends, or scalps", GroupName = "Data analytics", Order = 50)]
        public MarketBiasMode DAMarketBiasMode { get; set; }


        [Display(Name = "Force rebuild", Description = "Re-analyze all metrics/data from the loaded chart", GroupName = "Data analytics", Order = 20)]
        public bool DAForcereload { get; set; }

        [Display(Name = "File name", Description = "A valid file name to store data in. Must be unique per chart type/instrument", GroupName = "Data analytics", Order = 30)]
        public string DAFname { get; set; }


        [Display(Name = "Min volume", Description = "bar will not be ignored if volume is below this level", GroupName = "Data analytics", Order = 200)]
        public int DAMinVolume { get; set; }

        /// <summary>
        /// Price distance in points, held as a double. The outcome settings that follow (profit
        /// target, stop loss, breakeven, trail) use the same unit and sort in sequence from 210 to
        /// 218.
        /// </summary>
        [Display(Name = "Min price change", Description = "bar needs to close +/- this to be considered up or down. In points, else it is considered nuetral and noise", GroupName = "Data analytics", Order = 210)]
        public double DAMinPriceChange { get; set; }

        [Display(Name = "Profit Target", Description = "bar needs to close +/- this to be considered win. In points, else it is considered nuetral and noise", GroupName = "Data analytics", Order = 213)]
        public double DAProfitTarget { get; set; }
        [Display(Name = "Stop Loss", Description = "bar needs to close +/- this to be considered Loss. In points, else it is considered nuetral and noise. Checked before profit target", GroupName = "Data analytics", Order = 215)]
        public double DAStopLoss { get; set; }
        [Display(Name = "Breakeven", Description = "Stop can be moved to breakeven once this MFE in points is met/exceed. Set to zero to disable ", GroupName = "Data analytics", Order = 216)]

        public double DABreakeven { get; set; }

        [Display(Name = "Trail stop", Description = "Once profit exceeds this value, move stop to BE and start trail", GroupName = "Data analytics", Order = 217)]

        public double DATrailStop { get; set; }

        [Display(Name = "Trail stop interval", Description = "the amount to advance the stop at each stage", GroupName = "Data analytics", Order = 218)]
        public double DATrailStopInterval { get; set; }
        [Display(Name = "Max trade time (minutes)", Description = "The max time to have a trade open, before requiring an outcome", GroupName = "Data analytics", Order = 225)]
        public int DAMaxTradeTimeMinutes { get; set; }
        #endregion

        #region MLInterface

        [Display(Name = "Port", Description = "For future use - Connects to the backend machine learning process", GroupName = "ML interface", Order = 1)]
        public int MLPort { get; set; }

        [Display(Name = "Use ML", Description = "For future use - Connects to the backend machine learning process", GroupName = "ML interface", Order = 0)]
        public bool MLEnabled { get; set; }
        [Display(Name = "Min confidence", GroupName = "ML interface", Order = 5)]
        public double MLMinConfidence { get; set; }


        /// <summary>
        /// Counted in ticks, so the price distance depends on the instrument's tick size. For
        /// example, 4 ticks is 1.00 point on an instrument with a 0.25 tick.
        /// </summary>
        [Display(Name = "ticks to exceed prior bar for b/s bias", GroupName = "ML interface", Order = 7)]
        public int MLMinticks { get; set; }
        [Display(Name = "Train model", GroupName = "ML interface", Order = 10)]
        public bool MLTrainModel { get; set; }
        [Display(Name = "Train model in real-time", Description = "Continues to train model with new data in real-time. Depending on your bar size/frequency, and for performance reasons, you should consider if this will work well for you", GroupName = "ML interface", Order = 11)]
        public bool MLTrainModelRT { get; set; }
        [Display(Name = "Send historical bars", GroupName = "ML interface", Order = 20)]
        public bool MLSendHistoricalBars { get; set; }
        /// <summary>
        /// Range 0-50 caps how many bars are used.
        /// </summary>
        [Range(0, 50)]
        [Display(Name = "Use X bars", GroupName = "ML interface", Order = 22)]
        public int MLUseXbars { get; set; }
        /// <summary>
        /// Any non-negative bar count is accepted, including 0.
        /// </summary>
        [Range(0, int.MaxValue)]
        [Display(Name = "Request prediction for last X bars", Description = "Start requesting predictions for the last x historical bars", GroupName = "ML interface", Order = 30)]
        public int MLRequestPredictionsLastXBars { get; set; }
        #endregion

        #region orderflowsounds
        /// <summary>
        /// Master switch, sorted first (Order 0) in the Order flow sounds group.
        /// </summary>
        [Display(Description = "P", Name = "Enable order flow sounds", GroupName = "Order flow sounds", Order = 0)]
        public bool OrderFlowSounds
        {
            get;
            set;
        }
        /// <summary>
        /// Range starts at 0, the value the description reserves for turning this delta alert off.
        /// </summary>
        [Range(0, int.MaxValue)]
        [Display(Name = "Alert on X delta change", Description = "Play sound on delta changes > than this number - 0 disables", GroupName = "Order flow sounds", Order = 20)]
        public int AlertOnDeltaChange { get; set; }

        /// <summary>
        /// Two sound names, one per delta direction. Both are plain strings, and nothing here
        /// checks that the named sound exists.
        /// </summary>
        [Display(Name = "X delta change sound - Delta Up", GroupName = "Order flow sounds", Order = 220)]
        public string AlertOnDeltaChangeSoundDeltaUp { get; set; }
        [Display(Name = "X delta change sound - Delta Dn", GroupName = "Order flow sounds", Order = 230)]
        public string AlertOnDeltaChangeSoundDeltaDn { get; set; }
        /// <summary>
        /// Range 50-32000 bounds the base tone used for a zero trade size. Per the description,
        /// sells sound below it and buys above it.
        /// </summary>
        [Range(50, 32000)]
        [Display(Name = "Base frequency", Description = "The 0 trade size sound. Sells are lower frequency, buys, higher", GroupName = "Order flow sounds", Order = 100)]
        public int AlertOnDeltaChangeBaseFreq { get; set; }
        /// <summary>
        /// A double, so fractional divisors are allowed, and Range lets it go from 0 to 32000. Per
        /// the description, a surplus delta of 50 with a divisor of 10 contributes 50 / 10 = 5 to
        /// the sound.
        /// </summary>
        [Range(0, 32000)]
        [Display(Name = "Size divisor", Description = "Surplus delta over the min amount will be divided by this figure to calculate the build the sound", GroupName = "Order flow sounds", Order = 101)]
        public double AlertOnDeltadivisor { get; set; }
        /// <summary>
        /// Range 10-1000 bounds each tone's length in milliseconds.
        /// </summary>
        [Range(10, 1000)]
        [Display(Name = "Duration (ms)", Description = "", GroupName = "Order flow sounds", Order = 105)]
        public int AlertOnDeltaChangeFreqDuration { get; set; }
        /// <summary>
        /// Milliseconds between sounds; Range allows any non-negative value, including 0.
        /// </summary>
        [Range(0, int.MaxValue)]
        [Display(Name = "Min interval (ms)", Description = "The interval at which to gather delta (the time between sounds). Setting this too low may result in your system playing the sounds over each other, or not at all during extreeme volatility", GroupName = "Order flow sounds", Order = 106)]
        public int AlertOnDeltaChangeMinTime { get; set; }
        /// <summary>
        /// Order 5 places the tone choice near the top of the group, ahead of the frequency
        /// settings at 100 and above.
        /// </summary>
        [Display(Name = "Use Tones", Description = "", GroupName = "Order flow sounds", Order = 5)]
        public bool AlertOnDeltaChangeUseTones { get; set; }
        #endregion
        #region timeandsales
        /// <summary>
        /// Master switch for the Time and Sales group. It sorts at Order 1, the same order as the
        /// screen-position setting.
        /// </summary>
        [Display(Name = "Enable", Description = "Eanbles Time and Sales tracking", GroupName = "Time and Sales", Order = 1)]
        public bool TandSEnabled
        {
            get;
            set;
        }
        /// <summary>
        /// Controls whether the metrics are calculated. The text display (Order 10) and the power
        /// meter (Order 12) are separate switches.
        /// </summary>
        [NinjaScriptProperty]
        [Display(Name = "Calcualte Time & Sales metrics", Order = 4, GroupName = "Time and Sales", Description = "Calculates the metrics some of the options rely on")]
        public bool showTandS
        {
            get;
            set;
        }
        [NinjaScriptProperty]
        [Display(Name = "Show Time & Sales text", Order = 10, GroupName = "Time and Sales", Description = "shows time and sales on chart")]
        public bool showTandSText
        {
            get;
            set;
        }
        [NinjaScriptProperty]
        [Display(Name = "Show Time & Sales power meter", Order = 12, GroupName = "Time and Sales", Description = "shows time and sales on chart")]
        public bool showTandSPowerMeter
        {
            get;
            set;
        }

        /// <summary>
        /// Height in pixels. Unlike the width below, it is a NinjaScriptProperty.
        /// </summary>
        [NinjaScriptProperty]
        [Display(Name = "Power meter height (pixels)", Order = 26, GroupName = "Time and Sales", Description = "shows time and sales power meter, but not he individual text lines")]
        public int showTandSpowermeterHeight
        {
            get;
            set;
        }
        [Display(Name = "Power meter width (pixels)", Order = 27, GroupName = "Time and Sales", Description = "Allow to change the power meter width (fixed in tabs)")]
        public int showTandSpowermeterWidth
        {
            get;
            set;
        }


        /// <summary>
        /// Free-text format string for the displayed time. Nothing here validates it.
        /// </summary>
        [Display(Name = "Time format", Order = 30, GroupName = "Time and Sales", Description = "format for the time")]
        [NinjaScriptProperty]
        public string showTandSTimeFormat
        {
            get;
            set;
        }

        [Range(0, int.MaxValue)]
        [NinjaScriptProperty]
        [Display(Name = "Size filter", Order = 40, GroupName = "Time and Sales", Description = "filter by size")]
        public int showTandSsizeFilter
        {
            get;
            set;
        }
        /// <summary>
        /// Range 1-199 guarantees at least one line and at most 199. The same count serves both the
        /// on-screen list and the calculations.
        /// </summary>
        [Range(1, 199)]
        [NinjaScriptProperty]
        [Display(Name = "Lines", Order = 38, GroupName = "Time and Sales", Description = "Number of T&S lines total to show on the screen/use the calculations")]
        public int TandSlines
        {
            get;
            set;
        }
        /// <summary>
        /// Range 0-3600 seconds allows an expiry of up to one hour.
        /// </summary>
        [Range(0, 3600)]
        [NinjaScriptProperty]
        [Display(Name = "Remove items after X seconds", Order = 45, GroupName = "Time and Sales", Description = "Removes old items")]
        public int TandSRemoveafterSeconds
        {
            get;
            set;
        }
        /// <summary>
        /// Range 0-20 decimals; for example, 2 shows prices to two decimal places.
        /// </summary>
        [NinjaScriptProperty]
        [Display(Name = "Price precision", Order = 43, GroupName = "Time and Sales", Description = "Number of decimals to show")]
        [Range(0, 20)]
        public int showTandSItemPricePrecision
        {
            get;
            set;
        }
        /// <summary>
        /// Pixels between lines; any non-negative int is accepted.
        /// </summary>
        [Display(Name = "Line spacing", Description = "line spacing in pixels", Order = 42, GroupName = "Time and Sales")]
        [Range(0, int.MaxValue)]
        public int LineSpacing { get; set; }
        /// <summary>
        /// XmlIgnore keeps the WPF Brush itself out of XML serialization. BrushBuysSerialize below
        /// carries it as a string instead.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Buys", Order = 200, GroupName = "Time and Sales")]
        public System.Windows.Media.Brush BrushBuys { get; set; }
        /// <summary>
        /// Browsable(false) hides this property from the grid. Saving reads the current BrushBuys
        /// through BrushToString, and loading parses the string and writes the brush back into
        /// BrushBuys, so both properties always describe one value.
        /// </summary>
        [Browsable(false)]
        public string BrushBuysSerialize
        {
            get { return Serialize.BrushToString(BrushBuys); }
            set { BrushBuys = Serialize.StringToBrush(value); }
        }
        /// <summary>
        /// Same pattern as BrushBuys: ignored by XML serialization, with BrushSellsSerialize
        /// standing in for it.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Sells", Order = 210, GroupName = "Time and Sales")]
        public System.Windows.Media.Brush BrushSells { get; set; }
        /// <summary>
        /// Hidden string twin of BrushSells. Its getter and setter convert in each direction
        /// through the Serialize helpers.
        /// </summary>
        [Browsable(false)]
        public string BrushSellsSerialize
        {
            get { return Serialize.BrushToString(BrushSells); }
            set { BrushSells = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Reuses the drawing tools' TextPosition enum as a drop-down. Per the description, only
        /// the left and right edge values are supported.
        /// </summary>
        [Display(Name = "Screen position", Order = 1, GroupName = "Time and Sales", Description = "Where to show the T&S on the chart. Only left and right edge are supported")]
        public NinjaTrader.NinjaScript.DrawingTools.TextPosition showTandSPosition { get; set; }
        /// <summary>
        /// Offset from the chosen side edge. Like IndentfromTop below, it is a plain int with no
        /// Range attribute.
        /// </summary>
        [Display(Name = "Indent from side", Description = "Offset from edge", Order = 20, GroupName = "Time and Sales")]
        public int IndentfromSide { get; set; }
        [Display(Name = "Indent from top", Description = "Offset from top", Order = 22, GroupName = "Time and Sales")]
        public int IndentfromTop { get; set; }
        #endregion
    }
}
