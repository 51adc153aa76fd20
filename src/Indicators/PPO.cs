/*
 * Computes the percentage gap between a fast and a slow EMA of the input, plus an EMA of that gap
 * as a second line. Both plots stay zero until bar slow, the larger of the two periods, and each
 * bar is computed only on its first call.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using System.ComponentModel.DataAnnotations;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
    /// <summary>
    /// PPO is a version of the MACD oscillator, but instead of subtracting the two exponential moving averages (EMAs), it divides the fast EMA by the slow EMA.
    /// </summary>
    public class PPO : Indicator
    {
        private EMA maFast, maSlow;
        private int fast, slow;
        private int lastBar;

        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Description = "PPO is a version of the MACD oscillator, but instead of subtracting the two exponential moving averages (EMAs), it divides the fast EMA by the slow EMA.";
                Name = "PPO";
                IsSuspendedWhileInactive = true;
                IsAutoScale = false;
                Fast = 12;
                Slow = 26;
                Smooth = 9;

                AddPlot(new Stroke(Brushes.Goldenrod, 2), PlotStyle.Line, Custom.Resource.Default);
                AddPlot(new Stroke(Brushes.SlateBlue, 2), PlotStyle.Line, "Smoothed");
            }
            else if (State == State.Configure)
            {
                maFast = EMA(Fast);
                maSlow = EMA(Slow);
                // fast and slow order the two periods, so warm-up lasts for the larger one
                // whichever way they were entered; the formula below still uses maFast and maSlow
                // as given.
                fast = Math.Min(Fast, Slow);
                slow = Math.Max(Fast, Slow);
            }
        }

        /// <summary>
        /// Calculate the PPO and signal line values.
        /// </summary>
        protected override void OnBarUpdate()
        {
            if (CurrentBar == 0)
            {
                Smoothed[0] = 0;
                Default[0] = 0;
                return;
            }

            if (CurrentBar >= slow)
            {
                // Calls later in the same bar leave both plots as first computed.
                if (lastBar != CurrentBar)
                {
                    // Gap as a percent of the slow average: e.g. fast 102, slow 100 gives (2 /
                    // 100) × 100 = 2.
                    Default[0] = ((maFast[0] - maSlow[0]) / maSlow[0]) * 100;
                    // Smooths the Default plot itself; the zeros written during warm-up are part
                    // of its history, so the smoothed line starts from zero and catches up as new
                    // values blend in.
                    Smoothed[0] = EMA(Values[0], Smooth)[0];
                    lastBar = CurrentBar;
                }
            }
            else
            {
                Smoothed[0] = 0;
                Default[0] = 0;
            }
        }

        #region Properties

        [Range(1, int.MaxValue)]
        [NinjaScriptProperty]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Fast", GroupName = "NinjaScriptParameters", Order = 0)]
        public int Fast
        { get; set; }

        [NinjaScriptProperty]
        [Range(1, int.MaxValue)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Slow", GroupName = "NinjaScriptParameters", Order = 1)]
        public int Slow
        { get; set; }

        [Range(1, int.MaxValue)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Smooth", GroupName = "NinjaScriptParameters", Order = 2)]
        [NinjaScriptProperty]
        public int Smooth
        { get; set; }


        /// <summary>
        /// Smoothed is Values[1] and Default is Values[0], matching the AddPlot order.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public Series<double> Smoothed
        { get { return Values[1]; } }


        [Browsable(false)]
        [XmlIgnore]
        public Series<double> Default
        { get { return Values[0]; } }
        #endregion
    }
}
