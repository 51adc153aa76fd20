/*
 * Declares the user-editable settings of the pelmeRel chart indicator as auto-properties with no
 * logic of their own. Each Display attribute supplies the label, help text, group and sort
 * position that NinjaTrader's property grid shows, and properties sort by Order within the same
 * GroupName. Range attributes bound the numeric inputs, and Browsable(false) keeps a public
 * property out of the grid. XmlIgnore keeps a property out of XML serialization. Each colour
 * setting is a pair: an XmlIgnore Brush shown in the grid and a hidden string property that
 * XmlSerializer can write.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.AddOns;
using S = System.Windows;
using static NinjaTrader.NinjaScript.AddOns.pelmeRelCommon;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators
{
    public partial class pelmeRel : Indicator, IProfileBarsAccessor
    {
        // LLM settings
        #region LLM
        // LLM settings
        [Display(Name = "Bias mode", Description = "Scalp or trend - Affects the decisions made by the classifiers, targeting trends, or scalps",
            Order = 50, GroupName = "Trade aids - Situational awareness / alerts")]
        public MarketBiasMode SAalertsMarketBiasMode { get; set; }

        /// <summary>
        /// Order 500 places this free-text field well after Bias mode (50) and before the model and
        /// endpoint entries (540 to 558), leaving wide gaps where new settings can be slotted in
        /// without renumbering.
        /// </summary>
        [Display(Name = "Additional context (advanced)", Order = 500, GroupName = "Trade aids - Situational awareness / alerts", Description = "You could add additional context here to describe your style. For example, 'Consider prices outside the vah as overbought, and below the val as oversold'")]
        public string SAalertsAdditionalContext { get; set; }

        /// <summary>
        /// A plain on/off flag; the model, URL, key and gateway entries follow it in the grid
        /// because their Order values (550 to 558) are higher.
        /// </summary>
        [Display(Name = "Enable LLM", Order = 540, GroupName = "Trade aids - Situational awareness / alerts", Description = "Allow you to customise the model in use")]
        public bool SAalertsEnableLLM { get; set; }

        /// <summary>
        /// Free text with no validation attribute, so whatever the user types, including nothing,
        /// is stored as is.
        /// </summary>
        [Display(Name = "Model (advanced)", Order = 550, GroupName = "Trade aids - Situational awareness / alerts", Description = "Allow you to customise the model in use")]
        public string SAalertsModel { get; set; }

        /// <summary>
        /// Held as a raw string; nothing here checks that it is a well-formed URL or an
        /// OpenAI-compatible chat-completions endpoint like the examples in its description.
        /// </summary>
        [Display(Name = "API URL", Order = 555, GroupName = "Trade aids - Situational awareness / alerts",
            Description = "OpenAI-compatible API endpoint (e.g., http://127.0.0.1:11434/v1/chat/completions for Ollama, https://openrouter.ai/api/v1/chat/completions for OpenRouter, https://api.openai.com/v1/chat/completions for OpenAI)")]
        public string SAalertsAPI { get; set; }

        /// <summary>
        /// A plain string with no validation, and its description allows it to be left blank.
        /// </summary>
        [Display(Name = "API Key", Order = 556, GroupName = "Trade aids - Situational awareness / alerts",
            Description = "API key for authentication (leave blank for local Ollama, or enter your API key for OpenRouter/OpenAI/etc)")]
        public string SAalertsAPIKey { get; set; }

        /// <summary>
        /// Its description says that, when checked, the gateway takes precedence over the local
        /// model settings above and needs the gateway URL that follows at Order 558.
        /// </summary>
        [Display(Name = "Enable Gateway", Order = 557, GroupName = "Trade aids - Situational awareness / alerts",
            Description = "Route LLM queries through the obtador gateway for enhanced market analysis. Requires SAalertsGWEndpoint to be set. Overides local models. Disable to use local model.")]
        public bool SAalertsUseGateway { get; set; }

        /// <summary>
        /// Order 558 sits directly after Enable Gateway at 557, so the flag and its URL appear
        /// together in the group.
        /// </summary>
        [Display(Name = "Gateway URL (advanced)", Order = 558, GroupName = "Trade aids - Situational awareness / alerts",
            Description = "Full gateway endpoint URL (e.g. https://gateway.example/licensing/gw). Only used when 'Enable Gateway' is checked.")]
        public string SAalertsGWEndpoint { get; set; }


        // This should never be set by users
        [Browsable(false)]
        [Display(Name = "LLMupdated", Order = 1555, GroupName = "Trade aids - Situational awareness / alerts", Description = "")]
        public long LLMupdated { get; set; }
        #endregion

        #region TA Session mean line

        /// <summary>
        /// The only setting in its group, so Order 0 has nothing to sort against.
        /// </summary>
        [Display(Name = "Enable", Description = "Draws a lline through the entire session, showing the mathmatical mean and slope of all price traded during the session", Order = 0, GroupName = "Trade aids - Session mean line / slope")]
        public bool SMLEnable { get; set; }
        #endregion

        #region TA FlowCursor
        // FlowCursor
        [Display(Name = "Enable", Description = "", Order = 0, GroupName = "Trade aids - FlowCursor")]
        public bool FCEnable { get; set; }

        /// <summary>
        /// Range(0, 200) limits the accepted values to 0 through 200 bars.
        /// </summary>
        [Display(Name = "Period", Description = "The number of historical bars to include", Order = 10, GroupName = "Trade aids - FlowCursor")]
        [Range(0, 200)]
        public int FCPeriod { get; set; }

        /// <summary>
        /// Range(10, 200) keeps the initial marker width between 10 and 200.
        /// </summary>
        [Display(Name = "Width", Description = "The initial (full/max) width/size of the marker", Order = 12, GroupName = "Trade aids - FlowCursor")]
        [Range(10, 200)]
        public int FCwidth { get; set; }


        /// <summary>
        /// Unlike its neighbours this int has no Range, so negative values are accepted; by the
        /// description, lower values shift the marker left.
        /// </summary>
        [Display(Name = "X-axis adjustment", Description = "left/right position adjustment (lower values move left)", Order = 20, GroupName = "Trade aids - FlowCursor")]
        public int FCAdjust { get; set; }


        /// <summary>
        /// A float limited by Range to 1 through 50; being a float it can also hold fractional
        /// factors inside that span.
        /// </summary>
        [Display(Name = "Size factor", Description = "Adjust the rate at which the marker changes size", Order = 22, GroupName = "Trade aids - FlowCursor")]
        [Range(1, 50)]
        public float FCsf { get; set; }

        /// <summary>
        /// The description ties block trade detection to a minimum block size setting in the Data
        /// section, so turning this on does not set that threshold.
        /// </summary>
        [Display(Name = "Show block trades", Description = "Please set the setting 'Min block Trade size (primary instrument)' in the 'Data' section to the relevant size for block trade detection and alerting", Order = 52, GroupName = "Trade aids - FlowCursor")]
        public bool FCshowblocktrades { get; set; }

        /// <summary>
        /// The ↪ prefix and Order 53, one above its parent at 52, place this sub-option directly
        /// under Show block trades.
        /// </summary>
        [Display(Name = "  ↪ show numbers", Description = "Displayes the initial block size and the count-down", Order = 53, GroupName = "Trade aids - FlowCursor")]
        public bool FCshowblocktradesShownumbers { get; set; }


        /// <summary>
        /// Declared last in this region, but Order 15 puts it between Width (12) and X-axis
        /// adjustment (20) in the grid, since placement follows Order, not declaration order.
        /// </summary>
        [Display(Name = "Metric", Description = "Which metric to use for the data", Order = 15, GroupName = "Trade aids - FlowCursor")]
        public FlowCursorType FCmetric { get; set; }
        #endregion


        #region UAuctions
        /// <summary>
        /// Master switch for the group; the line and style entries follow it at Orders 10 and 27.
        /// </summary>
        [Display(Name = "Enable", Description = "Enable unfinished auction detection", Order = 0, GroupName = "Trade aids - Unfinished auctions")]
        public bool UAuction { get; set; }


        /// <summary>
        /// A separate bool; nothing in these declarations links it to the Enable flag above, so
        /// both can be set independently in the grid.
        /// </summary>
        [Display(Name = "Draw lines", Description = "Marks the unfinished auction bars with a line", Order = 10, GroupName = "Trade aids - Unfinished auctions")]
        public bool UAuctionDot { get; set; }

        /// <summary>
        /// A NinjaTrader Stroke holds brush, dash style and width together as one setting.
        /// </summary>
        [Display(Name = "Style", Description = "UA colour", Order = 27, GroupName = "Trade aids - Unfinished auctions")]
        public Stroke UAColour { get; set; }





        #endregion

        #region volum TA

        /// <summary>
        /// Grid order in this group: this flag at 0, its two ↪ sub-options at 10, then the outlier
        /// block from 100 to 110, even though the sub-options are declared after that block.
        /// </summary>
        [Display(Name = "Alert on new highest volume on screen", Description = "Triggers an alert when a new bar volume exceeds all the other recent bars", Order = 0, GroupName = "Trade aids - Volume")]
        public bool AlertOnNewHighVolume { get; set; }

        /// <summary>
        /// Starts the outlier block at Order 100; its sub-options follow at 101, 102, 103 and 110.
        /// </summary>
        [Display(Name = "Mark outlier volumes", Description = "Will mark statistically significant levels with a line", Order = 100, GroupName = "Trade aids - Volume")]
        public bool AlertTAHighVolumeLevel { get; set; }

        /// <summary>
        /// No Range here, so zero and negative minimums are accepted.
        /// </summary>
        [Display(Name = "  ↪ min volumes", Description = "", Order = 101, GroupName = "Trade aids - Volume")]
        public int AlertTAHighVolumeLevelminValue { get; set; }

        /// <summary>
        /// Only a path string; nothing here checks that the file exists or is a wav.
        /// </summary>
        [Display(Name = "  ↪ alert sound", Description = "Full path to wav file", Order = 102, GroupName = "Trade aids - Volume")]
        public string AlertTAHighVolumeLevelAlertSound { get; set; }

        /// <summary>
        /// Another path string with the same description text as the alert sound above.
        /// </summary>
        [Display(Name = "  ↪ voice alert", Description = "Full path to wav file", Order = 103, GroupName = "Trade aids - Volume")]
        public string AlertTAHighVolumeLevelAlertVoice { get; set; }

        /// <summary>
        /// Stroke bundles the brush, dash style and width for the outlier level lines into one
        /// setting.
        /// </summary>
        [Display(Name = "  ↪ style", Description = "Will mark statistically significant levels with a line", Order = 110, GroupName = "Trade aids - Volume")]
        public Stroke AlertTAHighVolumeLevelStroke { get; set; }


        /// <summary>
        /// Both ↪ entries for the new-high alert share Order 10, so Order alone does not fix which
        /// of the two is listed first.
        /// </summary>
        [Display(Name = "  ↪ min volume", Description = "Volume must be greater than this to trigger the alert", Order = 10, GroupName = "Trade aids - Volume")]
        public int AlertOnNewHighVolumeMinVol { get; set; }

        /// <summary>
        /// Free text with no validation, so an empty announcement is accepted.
        /// </summary>
        [Display(Name = "  ↪ announcement", Description = "Speaks this announcement when the alert is triggered", Order = 10, GroupName = "Trade aids - Volume")]
        public string AlertOnNewHighVolumeAnnouncement { get; set; }
        #endregion

        #region Close TA
        /// <summary>
        /// Orders in this group run 0, 2, 5, 10, 20, 30 and then 100, so the per-level count
        /// setting is listed last although it is declared fourth.
        /// </summary>
        [Display(Name = "Highlight imbalance bars", Description = "Highlights the candle when the orderflow is imbalanced", Order = 0, GroupName = "Trade aids - Imbalances (per bar)")]
        public bool HighlightImbalanceBars { get; set; }

        [Display(Name = "Enable voice alerts", Description = "Voice alert at the close of the bar", Order = 2, GroupName = "Trade aids - Imbalances (per bar)")]
        public bool ImbalanceBarsEnableVoiceAlerts { get; set; }

        [Display(Name = "Mark imbalance bars", Description = "Adds chart marker with arrows that also shows the buy/sell volume (dominant side only) for the bar and the imbalance %", Order = 5, GroupName = "Trade aids - Imbalances (per bar)")]
        public bool MarkImbalanceBars { get; set; }

        /// <summary>
        /// Range(0, double.MaxValue) only rejects negatives; although this is a percentage, nothing
        /// caps it at 100.
        /// </summary>
        [Display(Name = "Imbalance threshold %", Description = "The imbalance must exceed this percentage to trigger", Order = 10, GroupName = "Trade aids - Imbalances (per bar)")]
        [Range(0, double.MaxValue)]
        public double ImbalanceBarsThreshold { get; set; }

        /// <summary>
        /// Range(0, 200); by the description's rule the count must exceed this value, so with 3 a
        /// bar needs at least 4 per-level imbalances.
        /// </summary>
        [Display(Name = "Generate signal on > X per level imbalances", Description = "The imbalance count must exceed this number to trigger", Order = 100, GroupName = "Trade aids - Imbalances (per bar)")]
        [Range(0, 200)]
        public int ImbalanceBarsSignalOnXImbalances { get; set; }

        /// <summary>
        /// Held as a double with only negatives rejected, so fractional minimums such as 0.5 are
        /// also accepted.
        /// </summary>
        [Display(Name = "Imbalance min volume", Description = "The total volume of the bar must exceed this number for the alert to trigger", Order = 20, GroupName = "Trade aids - Imbalances (per bar)")]
        [Range(0, double.MaxValue)]
        public double ImbalanceBarsMinVolume { get; set; }

        /// <summary>
        /// By the description, the bar's high-to-low span must exceed this value; only negative
        /// entries are refused.
        /// </summary>
        [Display(Name = "Minimum bar range (high to low)", Description = "The range of the bar must exceed this number for the alert to trigger", Order = 30, GroupName = "Trade aids - Imbalances (per bar)")]
        [Range(0, double.MaxValue)]
        public double ImbalanceBarsMinRange { get; set; }
        #endregion


        #region liquidity zones
        /// <summary>
        /// Master switch for the liquidity zone group, listed first at Order 0.
        /// </summary>
        [Display(Name = "Show", Order = 0, GroupName = "Trade aids - liquidity zones")]
        public bool ShowLiquidityZones { get; set; }


        /// <summary>
        /// Range(0, 9999) bounds the lookback, and the description warns that larger values cost
        /// performance.
        /// </summary>
        [Display(Name = "Lookback period", Order = 2, Description = "The number of bars to check back for liquidity zones (impacts performance)", GroupName = "Trade aids - liquidity zones")]
        [Range(0, 9999)]
        public int ShowLiquidityZonesLookbackPeriod { get; set; }

        /// <summary>
        /// Stroke holds the brush, dash style and width for the zones.
        /// </summary>
        [Display(Name = "Zone style", Description = "", Order = 10, GroupName = "Trade aids - liquidity zones")]
        public Stroke LiquidityZoneStroke { get; set; }
        #endregion


        #region delta alerts
        /// <summary>
        /// This flag and the next both use Order 0, so Order does not decide which of them appears
        /// first.
        /// </summary>
        [Display(Name = "Enable", Description = "Enables delta alerts", Order = 0, GroupName = "Trade aids - Delta alerts")]
        public bool DeltaAlertsEnabled { get; set; }

        [Display(Name = "Alert on new highest delta on screen", Description = "Generates an alert when delta exceeding all other recent bars is detected", Order = 0, GroupName = "Trade aids - Delta alerts")]
        public bool AlertOnNewHighDelta { get; set; }

        /// <summary>
        /// Range(0, int.MaxValue) forbids negative entries; the description says a positive
        /// threshold also covers negative delta, so 500 would stand for both +500 and -500.
        /// </summary>
        [Display(Name = "  ↪ min delta", Description = "The minimum delta for this alert to trigger (+value will work for - delta too)", Order = 10, GroupName = "Trade aids - Delta alerts")]
        [Range(0, int.MaxValue)]
        public int AlertOnNewHighDeltaMinVol { get; set; }

        [Display(Name = "  ↪ announcement", Description = "The voice announcement to be spoken when the alert triggers", Order = 10, GroupName = "Trade aids - Delta alerts")]
        public string AlertOnNewHighDeltaAnnouncement { get; set; }



        /// <summary>
        /// Opens the outlier block at Order 100, mirroring the volume group's layout from 100 to
        /// 110.
        /// </summary>
        [Display(Name = "Mark outlier deltas", Description = "Will mark statistically significant levels with a line", Order = 100, GroupName = "Trade aids - Delta alerts")]
        public bool AlertTAHighDeltaLevel { get; set; }

        /// <summary>
        /// No Range here, unlike the min delta above, so negative values are accepted.
        /// </summary>
        [Display(Name = "  ↪ min deltas", Description = "", Order = 101, GroupName = "Trade aids - Delta alerts")]
        public int AlertTAHighDeltaLevelminValue { get; set; }

        /// <summary>
        /// A path string; the file is not checked here.
        /// </summary>
        [Display(Name = "  ↪ alert sound", Description = "full path to wav file", Order = 102, GroupName = "Trade aids - Delta alerts")]
        public string AlertTAHighDeltaLevelAlertSound { get; set; }

        [Display(Name = "  ↪ voice alert", Description = "", Order = 103, GroupName = "Trade aids - Delta alerts")]
        public string AlertTAHighDeltaLevelAlertVoice { get; set; }

        /// <summary>
        /// Stroke bundles brush, dash style and width for the outlier delta lines.
        /// </summary>
        [Display(Name = "  ↪ style", Description = "Will mark statistically significant levels with a line", Order = 110, GroupName = "Trade aids - Delta alerts")]
        public Stroke AlertTAHighDeltaLevelStroke { get; set; }
        #endregion

        #region trapped buyers sellers

        /// <summary>
        /// Master switch for the group; the other entries follow at Orders 1 to 16.
        /// </summary>
        [Display(Name = "Enable", Description = "Enable trapped trader detection", Order = 0, GroupName = "Trade aids - Trapped buyers/sellers")]
        public bool TrappedBuyersSellersEnable { get; set; }




        /// <summary>
        /// Shown in the grid, but XmlIgnore keeps this Brush out of XML serialization; the hidden
        /// string below is the serializable companion.
        /// </summary>
        [Display(Name = "Colour", Description = "Labelcolour", Order = 1, GroupName = "Trade aids - Trapped buyers/sellers")]
        [XmlIgnore]
        public Brush TrappedBuyersSellersBrush { get; set; }

        /// <summary>
        /// Hidden by Browsable(false) yet public and not XmlIgnore, so XmlSerializer includes it;
        /// it reads and writes the Brush above as a string.
        /// </summary>
        [Browsable(false)]
        public string TrappedBuyersSellersBrushSerialize
        {
        	get { return Serialize.BrushToString(TrappedBuyersSellersBrush); }
        	set { TrappedBuyersSellersBrush = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Ratio and the next setting both use Order 5, so their relative position is not set by
        /// Order.
        /// </summary>
        [Range(0, double.MaxValue)]
        [Display(Name = "Ratio", Order = 5, Description = "The percentage of imbalance for trapped traders to exceed", GroupName = "Trade aids - Trapped buyers/sellers")]
        public double TrappedBuyersSellersRatio { get; set; }


        [Range(0, double.MaxValue)]
        [Display(Name = "Min volume", Order = 5, Description = "Min volume at a single level for this alert to be triggered", GroupName = "Trade aids - Trapped buyers/sellers")]
        public double TrappedBuyersSellersMinVolume { get; set; }


        [Range(0, double.MaxValue)]
        [Display(Name = "Min total delta", Order = 10, Description = "Min total delta for this alert to trigger", GroupName = "Trade aids - Trapped buyers/sellers")]
        public double TrappedBuyersSellersMinTotalDelta { get; set; }

        /// <summary>
        /// Order 12 lists this after Min total delta at 10; both reject only negative values.
        /// </summary>
        [Range(0, double.MaxValue)]
        [Display(Name = "Min single level delta", Order = 12, Description = "Min delta at a single level for this alert to trigger", GroupName = "Trade aids - Trapped buyers/sellers")]
        public double TrappedBuyersSellersMinSingleLevelDelta { get; set; }

        /// <summary>
        /// Range(0, 9999) ticks; the description says this is the width of price region searched.
        /// </summary>
        [Range(0, 9999)]
        [Display(Name = "Tick span", Order = 14, Description = "The number of ticks across the region to detect the trapped traders", GroupName = "Trade aids - Trapped buyers/sellers")]
        public int TrappedBuyersSellersTickSpan { get; set; }


        /// <summary>
        /// The description notes this lookback also affects the BUY/SELL algo, even when liquidity
        /// zones are off.
        /// </summary>
        [Range(0, 9999)]
        [Display(Name = "Lookback period", Order = 16, Description = "Number of bars to check backwards - this option will effect BUY/SELL algo, even if liquidity zones are not enabled", GroupName = "Trade aids - Trapped buyers/sellers")]
        public int TrappedBuyersSellersLookbackPeriod { get; set; }


        #endregion


        #region delta changes - flip-flops
        /// <summary>
        /// A double threshold rather than an on/off flag; the label and description use this number
        /// both to enable the flip markers and as the size a change must exceed, and 0 is the
        /// lowest accepted value.
        /// </summary>
        [Range(0, double.MaxValue)]
        [Display(Name = "Highlight delta changes over X (markers)", Description =
             "Enabled delta change alerts. This detects the 'delta flip', where delta significantly changes from + to -, and - to + abruptly.\nThe delta change must exceed this number"
              , Order = 100, GroupName = "Trade aids - delta alerts")]
        public double HighlightDeltaChangeBars { get; set; }


        /// <summary>
        /// Order 101 puts this directly under the threshold at 100.
        /// </summary>
        [Display(Name = "  ↪ use legacy circles", Order = 101, GroupName = "Trade aids - delta alerts")]
        public bool HighlightDeltaChangeBarsLegacyCircles { get; set; }

        /// <summary>
        /// Order 112 lists this after the variable-width option at 110, although it is declared
        /// before it.
        /// </summary>
        [Display(Name = "  ↪ use above as percent, not fixed delta number", Description = "Use a % based detection rather than a fixed delta number", Order = 112, GroupName = "Trade aids - delta alerts")]
        [Range(0, double.MaxValue)]
        public bool HighlightDeltaChangeBarsUsePercent { get; set; }

        /// <summary>
        /// By its description, the marker circle's size scales with the size of each delta change.
        /// </summary>
        [Display(Name = "  ↪ vary width depending on delta change (markers)", Description =
            "Use variable size circle markers to mark the delta change bars.\nThe size of the circle will depend on the delta change", Order = 110,
            GroupName = "Trade aids - delta alerts")]
        public bool HighlightDeltaChangeBarsUseVariableWidthCircles { get; set; }

        /// <summary>
        /// No Range on this float, so the grid accepts any value.
        /// </summary>
        [Display(Name = "  ↪ opacity of markers", Description = "These may ovewrite other drawing obecjts, so usually preferable to have some opacity",
            Order = 120, GroupName = "Trade aids - delta alerts")]
        public float HighlightDeltaChangeBarsOpacity { get; set; }

        #endregion


        #region algo
        /// <summary>
        /// Order 10 comes first in this group; the SELL colour and the 'as S/B' option both sit at
        /// 11, then BUY colour at 12 and triangles at 15.
        /// </summary>
        [Display(Name = "Show possible BUY/SELL setups", Description = "Marks possible buy/sell setups according to an internal algorithm", Order = 10, GroupName = "Trade aids - algo")]
        public bool showBuySellMarkers { get; set; }





        /// <summary>
        /// Same pairing as the trapped-trader colour: an XmlIgnore Brush for the grid with a hidden
        /// string beside it.
        /// </summary>
        [Display(Name = "Colour for SELL label", Order = 11, GroupName = "Trade aids - algo", Description = "")]
        [XmlIgnore]
        public Brush showBuySellMarkersSELLBrush { get; set; }

        /// <summary>
        /// Public and not XmlIgnore, so XmlSerializer writes it, while Browsable(false) hides it;
        /// it is the Brush above as a string.
        /// </summary>
        [Browsable(false)]
        public string showBuySellMarkersSELLBrushSerialize
        {
        	get { return Serialize.BrushToString(showBuySellMarkersSELLBrush); }
        	set { showBuySellMarkersSELLBrush = Serialize.StringToBrush(value); }
        }




        /// <summary>
        /// The BUY colour follows the same Brush and hidden string pairing as the SELL colour.
        /// </summary>
        [Display(Name = "Colour for BUY label", Order = 12, GroupName = "Trade aids - algo", Description = "")]
        [XmlIgnore]
        public Brush showBuySellMarkersBUYBrush { get; set; }

        /// <summary>
        /// Serializable companion of the BUY brush, hidden from the grid.
        /// </summary>
        [Browsable(false)]
        public string showBuySellMarkersBUYBrushSerialize
        {
        	get { return Serialize.BrushToString(showBuySellMarkersBUYBrush); }
        	set { showBuySellMarkersBUYBrush = Serialize.StringToBrush(value); }
        }


        /// <summary>
        /// Shares Order 11 with the SELL colour, so their relative position is not fixed by Order.
        /// </summary>
        [Display(Name = "Show BUY/SELL markers as S/B", Description = "Use a shorter text marker for the buy/sell setup markers", Order = 11, GroupName = "Trade aids - algo")]
        public bool showBuySellMarkersAsSB { get; set; }


        /// <summary>
        /// Per its description, draws triangles in place of the text markers.
        /// </summary>
        [Display(Name = "Show BUY/SELL setup markers as triangles", Description = "Use triangles instead of the text markers", Order = 15, GroupName = "Trade aids - algo")]
        public bool showBuySellMarkersAsTriangles { get; set; }

        [Display(Name = "Voice alert", Description = "Speaks this text when the alert is triggered", Order = 30, GroupName = "Trade aids - algo")]
        public string showBuySellMarkersVoiceAlert { get; set; }

        /// <summary>
        /// A full path and file name held as text; nothing here checks it.
        /// </summary>
        [Display(Name = "Play sound", Description = "play this sound when the alert is triggered (full path and file name)", Order = 32, GroupName = "Trade aids - algo")]
        public string showBuySellMarkersPlaySound { get; set; }

        #endregion


        #region diverg algo
        /// <summary>
        /// Master switch for the divergence group at Order 0.
        /// </summary>
        [Display(Name = "Enable", Description = "Enable the divergence algo", Order = 0, GroupName = "Trade aids - divergence algo")]
        public bool showDivergenceEnable { get; set; }

        /// <summary>
        /// By its description, this also raises a NinjaTrader-style alert when a divergence is
        /// found.
        /// </summary>
        [Display(Name = "Alert", Description = "Enables divergence alerting and also generates an NT style alert on divergence detection", Order = 2, GroupName = "Trade aids - divergence algo")]
        public bool showDivergenceAlert { get; set; }


        /// <summary>
        /// With Orders 0, 2, 5, 3 and 4 the grid lists Enable, Alert, Voice alert, Play sound and
        /// then this entry, last although it is declared third.
        /// </summary>
        [Display(Name = "Re-arm alert after X second", Order = 5, GroupName = "Trade aids - divergence algo")]
        public int showDivergenceRearmSeconds { get; set; }

        [Display(Name = "Voice alert", Description = "speaks this text when the alert triggers", Order = 3, GroupName = "Trade aids - divergence algo")]
        public string showDivergenceVoiceAlert { get; set; }

        /// <summary>
        /// Order 4 places it just after Voice alert at 3; it is a path string with no check.
        /// </summary>
        [Display(Name = "Play sound", Description = "plays this sound file when the alert triggers", Order = 4, GroupName = "Trade aids - divergence algo")]
        public string showDivergencePlaySound { get; set; }



        #endregion
    }
}
