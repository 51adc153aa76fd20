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
        private double htp;
        private double ltp;
        private double cp;
        private double mh;
        private double FCo;
        private double inter;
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
