/*
 * Declares a chart indicator's settings, working state and two output series for a volume flow
 * index and its smoothed signal. User inputs are NinjaScript properties shown in the property
 * grid. The Algo group's two ids pick one cell of the static scoring registry's arrays. The fields
 * hold per-bar money-flow series, averaging helpers, and the last signal and values. VFI and
 * VFISmoothed expose the first and second plot series to other scripts.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NinjaTrader.Cbi;
using NinjaTrader.NinjaScript;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.AddOns;
using static NinjaTrader.NinjaScript.AddOns.obtadorCommonCode.Averages;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Gui.NinjaScript;
using SharpDX.Direct2D1;


namespace NinjaTrader.NinjaScript.Indicators
{
    public class obtadorVFI : NinjaTrader.NinjaScript.Indicators.Indicator
    {
       

        #region vars
        private NinjaTrader.Gui.Tools.SimpleFont DebugFont = new NinjaTrader.Gui.Tools.SimpleFont("Arial", 15);

        /// <summary>
        /// Sma and Ema resolve to the helpers nested in obtadorCommonCode.Averages through the
        /// using static import above, not to the platform's built-in SMA and EMA indicators.
        /// </summary>
        Sma MF_MA;
        Ema mfOsc_smoothed;
        private Series<double> mf;
        private Series<double> mfOsc;
        private double typicalPrice;
        private double priorTypicalPrice;
        private double closePrice;
        private double cappedVolume;
        private double cutoff;
        private double logChange;
        private int DMA;
        private int BIAS;
        /// <summary>
        /// Holds an Algo record, the type the static registry keeps in its Algos dictionary; Algo
        /// is a class, so a field set through this reference is seen by every other holder of the
        /// same object.
        /// </summary>
        private AddOns.obtadorIndicatorScoring.Algo ind_score_algo;

        private StdDev STDev;
        private int lastBar;
        private int lastSignalBar;
        private string algoKey;
        private int algoIndex;
        private double lastVFIValue;
        private double lastSmoothedValue;
        private int signal;
        private bool algoRegistered;
        private double scaledVFI;
        #endregion

        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Name                 = "obtadorVFI";
                VFIPeriod            = 130;
                Coef                 = 0.2;
                VCoef                = 2.5;
                SignalLength         = 5;
                Smooth               = true;
                algo_prettyname      = "VFI";
                AddPlot(new Stroke(System.Windows.Media.Brushes.DodgerBlue, 2), PlotStyle.Line, "VFI");
                AddPlot(new Stroke(System.Windows.Media.Brushes.Orange, 2), PlotStyle.Line, "VFISmoothed");
            }
            else if (State == State.Configure)
            {
                mf             = new Series<double>(this);
                mfOsc          = new Series<double>(this);
                // The cutoff follows the volatility of the log change of typical price over 30 bars.
                STDev          = StdDev(mf, 30);
                MF_MA          = new Sma(3);
                mfOsc_smoothed = new Ema(SignalLength);
            }
            else if (State == State.DataLoaded)
            {
                // Registering here checks the ids against the registry, which throws outside it.
                algoIndex = shared_indicator_id;
                algoKey   = shared_indicator_id + "_" + shared_instrument_id;
                obtadorIndicatorScoring.shared_iname[shared_indicator_id, shared_instrument_id] = algo_prettyname;
                ind_score_algo = obtadorIndicatorScoring.Algos.GetOrAdd(algoKey, key => new obtadorIndicatorScoring.Algo
                {
                    id            = shared_indicator_id,
                    instrument_id = shared_instrument_id,
                    Name          = Name,
                    PrettyName    = algo_prettyname
                });
                algoRegistered = true;
            }
        }

        /// <summary>
        /// Volume flow index: volume counts up when typical price rises by more than the cutoff
        /// (Coef × 30-bar deviation of its log change × close), down when it falls by more, and is
        /// capped at VCoef × the previous bar's volume average; VFI is the sum over VFIPeriod
        /// divided by that average, smoothed over 3 bars when Smooth is set, and VFISmoothed its
        /// EMA over SignalLength. Computed once per bar.
        /// </summary>
        protected override void OnBarUpdate()
        {
            typicalPrice = (High[0] + Low[0] + Close[0]) / 3;
            closePrice = Close[0];
            if (CurrentBar == 0)
            {
                mf[0] = mfOsc[0] = 0;
                VFI[0] = MF_MA.Update(0);
                VFISmoothed[0] = mfOsc_smoothed.Update(VFI[0]);
                return;
            }
            if (lastBar == CurrentBar)
                return;
            lastBar = CurrentBar;

            priorTypicalPrice = (High[1] + Low[1] + Close[1]) / 3;
            logChange = Math.Log(typicalPrice) - Math.Log(priorTypicalPrice);
            mf[0] = logChange;
            cutoff = Coef * STDev[0] * closePrice;

            double volumeAverage = SMA(Volume, VFIPeriod)[1];
            cappedVolume = Math.Min(Volume[0], volumeAverage * VCoef);
            double change = typicalPrice - priorTypicalPrice;
            mfOsc[0] = change > cutoff ? cappedVolume : change < -cutoff ? -cappedVolume : 0;

            double raw = volumeAverage == 0 ? 0 : SUM(mfOsc, VFIPeriod)[0] / volumeAverage;
            lastVFIValue      = VFI[1];
            lastSmoothedValue = VFISmoothed[1];
            VFI[0]            = Smooth ? MF_MA.Update(raw) : raw;
            VFISmoothed[0]    = mfOsc_smoothed.Update(VFI[0]);

            // Above its signal line the bias is long, below it short; a change of bias is a signal.
            int bias = VFI[0] > VFISmoothed[0] ? 1 : VFI[0] < VFISmoothed[0] ? -1 : 0;
            if (bias != 0 && bias != BIAS)
            {
                signal        = bias;
                lastSignalBar = CurrentBar;
            }
            BIAS      = bias;
            scaledVFI = VFI[0] * Scale;

            obtadorIndicatorScoring.shared_value[shared_indicator_id, shared_instrument_id]       = scaledVFI;
            obtadorIndicatorScoring.shared_actualValue[shared_indicator_id, shared_instrument_id] = VFI[0];
            obtadorIndicatorScoring.shared_iScore[shared_indicator_id, shared_instrument_id]      = BIAS;
            obtadorIndicatorScoring.shared_iname[shared_indicator_id, shared_instrument_id]       = algo_prettyname;
            ind_score_algo.priorValue        = lastVFIValue;
            ind_score_algo.value0            = VFI[0];
            ind_score_algo.value1            = VFISmoothed[0];
            ind_score_algo.currentBar        = CurrentBar;
            ind_score_algo.IsBIASChangeBar   = ind_score_algo.BIAS != BIAS;
            if (ind_score_algo.IsBIASChangeBar)
                ind_score_algo.BIASLastChangeBar = CurrentBar;
            ind_score_algo.BIAS              = BIAS;
            ind_score_algo.BIASLastBar       = CurrentBar;
            ind_score_algo.last_signal       = signal;
        }

        #region Algo Logging properties:
        /// <summary>
        /// The range 0 to 80 keeps this id inside the 101 rows of the shared registry arrays.
        /// </summary>
        [Display(Name = "shared_indicator_id", Order = 1, GroupName = "Algo", Description = "UNIQUE amoungst instrument indicator id")]
        [Range(0, 80)]
        public int shared_indicator_id { get; set; }

        [Display(Name = "shared_instrument_id", Order = 2, GroupName = "Algo", Description = "Instrument id")]
        [Range(0, 80)]
        public int shared_instrument_id { get; set; }

        [Display(Name = "Algo pretty name", Order = 20, GroupName = "Algo", Description = "")]
        public string algo_prettyname { get; set; }

        #endregion

        #region User settings

            [NinjaScriptProperty]
			[Display(Name="VFIPeriod", Order=1, GroupName="Parameters")]
			[Range(1, int.MaxValue)]
			public int VFIPeriod
			{ get; set; }

			/// <summary>
			/// The lower bound of 0.01 rather than 0 keeps the coefficient strictly positive in the
			/// property grid.
			/// </summary>
			[NinjaScriptProperty]
			[Range(0.01, double.MaxValue)]
			[Display(Name="Coef", Order=2, GroupName="Parameters")]
			public double Coef
			{ get; set; }

			[NinjaScriptProperty]
			[Range(0.01, double.MaxValue)]
			[Display(Name="VCoef", Order=3, GroupName="Parameters")]
			public double VCoef
			{ get; set; }

			[NinjaScriptProperty]
			[Range(1, int.MaxValue)]
			[Display(Name="SignalLength", Order=4, GroupName="Parameters")]
			public int SignalLength
			{ get; set; }

			[NinjaScriptProperty]
			[Display(Name="Smooth", Order=5, GroupName="Parameters")]
			public bool Smooth
			{ get; set; }


            /// <summary>
            /// Unlike the other numeric inputs this has no Range attribute, so zero or negative
            /// values pass the grid; it defaults to 1.0.
            /// </summary>
            [Display(Name = "Scale value", Order = 7, GroupName = "Parameters")]
            [NinjaScriptProperty]
            public double Scale { get; set; } = 1.0;


        #endregion

        #region Series definitons

        /// <summary>
        /// Values holds one series per plot in the order the plots are added, so index 0 here and
        /// index 1 below must follow that order; Browsable(false) and XmlIgnore keep them out of
        /// the grid and saved settings.
        /// </summary>
        [Browsable(false)]
            [XmlIgnore]
            public Series<double> VFI
			{
				get { return Values[0]; }
			}

			[Browsable(false)]
			[XmlIgnore]
			public Series<double> VFISmoothed
			{
				get { return Values[1]; }
			}
        #endregion


        #region Licenscing and release info
        /// <summary>
        /// XmlIgnore keeps these informational strings out of saved workspaces and templates, so
        /// they are never restored from disk.
        /// </summary>
        [XmlIgnore]
        [Display(Name = "Buy Alex a Coffee!", Description = "Show your appreciation by buying the author a coffee", Order = 0, GroupName = "Licensing")]
        [NinjaScriptProperty]
        public string CoffePage { get; set; } = "https://support.example/coffee";

        [XmlIgnore]
        [Display(Name = "Release date", Description = "", Order = 100, GroupName = "Licensing")]
        public string ReleaseDate { get; set; }

        [XmlIgnore]
        [Display(Name = "Licensing & support", Description = "", Order = 101, GroupName = "Licensing")]
        public string LicensingandSupport { get; set; }


        #endregion


    }

}
