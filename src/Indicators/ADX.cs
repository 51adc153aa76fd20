/*
 * Computes a trend-strength line from bar highs, lows and closes. Each bar takes the up and down
 * moves against the prior bar, keeps only the larger positive one, scales it by true range and
 * smooths it in a series; the gap and sum of the two smoothed lines give a ratio, and the plot
 * smooths that ratio again. Every intermediate series is written on every bar, since later bars
 * read their [1] values.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.NinjaScript;
using NinjaTrader.NinjaScript;
using NinjaTrader.Data;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
    /// <summary>
    /// The Average Directional Movement Index (ADX) is a technical indicator that is used to determine market trend.
    /// </summary>
    public class ADX : Indicator
    {
        /// <summary>
        /// As assigned below, dm holds the high-to-high move and dp the low-to-low move.
        /// </summary>
        private Series<double> dm, dp, dmSmooth, dpSmooth;
        private Series<double> diSum, diDiffAbs;

        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Description = @"The Average Directional Movement Index (ADX) is a technical indicator that is used to determine market trend.";
                Name = "ADX";
                IsSuspendedWhileInactive	= true;
                Period						= 14;

                AddPlot(new Stroke(Brushes.LightBlue), "ADX");
                AddLine(new Stroke(Brushes.RoyalBlue, DashStyleHelper.Dot, 1), 20, "Up");
                AddLine(new Stroke(Brushes.Gainsboro, DashStyleHelper.Dot, 1), 25, "Down");
            }
            else if (State == State.Configure)
	        {
                dm = new Series<double>(this);
                dp = new Series<double>(this);
                dmSmooth = new Series<double>(this);
                dpSmooth = new Series<double>(this);
                diSum = new Series<double>(this);
                diDiffAbs = new Series<double>(this);
            }
        }

        protected override void OnBarUpdate()
        {
            // Bar 0 has no prior bar to compare, so everything starts at zero and the smoothing
            // below builds from there.
            if (CurrentBar < 1)
            {
                dm[0] = 0;
                dp[0] = 0;
                dmSmooth[0] = 0;
                dpSmooth[0] = 0;
                diSum[0] = 0;
                diDiffAbs[0] = 0;
                Value[0] = 0;
                return;
            }

            // generate instantaneous +di and -di
            double upMove = High[0] - High[1];
            double downMove = Low[1] - Low[0];
            // True range is the largest of the bar's range and the gaps from the prior close to
            // this high and low; e.g. High 105, Low 101, prior close 102 gives max(1, 4, 3) = 4.
            double trueRange = Math.Max(Math.Abs(Low[0] - Close[1]), Math.Max(High[0] - Low[0], Math.Abs(High[0] - Close[1])));

            // Only the larger move counts, and only if positive; equal moves leave both at zero.
            if (upMove > downMove && upMove > 0)
                dm[0] = upMove;
            else
                dm[0] = 0;
    	
            if (downMove > upMove && downMove > 0)
                dp[0] = downMove;
            else
                dp[0] = 0;
    	
            // smooth instantaneous +di and -di
            dpSmooth[0] = (CurrentBar == 0 ? 0 : dpSmooth[1]) + (1 / (double)Period) * (((dp[0]) * 100 / (trueRange == 0 ? 1 : trueRange)) - (CurrentBar == 0 ? 0 : dpSmooth[1]));
            // Same step as dpSmooth above: add 1/Period of the gap between the scaled move and the
            // prior value, reading a zero range as 1. E.g. dm 2, range 4, prior 0, Period 14: 0 +
            // (50 − 0) / 14 ≈ 3.57.
            dmSmooth[0] = (CurrentBar == 0 ? 0 : dmSmooth[1]) + (1 / (double)Period) * (((dm[0]) * 100 / (trueRange == 0 ? 1 : trueRange)) - (CurrentBar == 0 ? 0 : dmSmooth[1]));
            diSum[0] = dpSmooth[0] + dmSmooth[0];
            // From bar 2 on, the plot is (Period × prior + 100 × diDiffAbs / diSum) / (Period +
            // 1), with a zero sum read as 1.
            diDiffAbs[0] = Math.Abs(dpSmooth[0] - dmSmooth[0]);  	
    	
            // generate adx
            if (CurrentBar > 1)
                Value[0] = (Period * Value[1] + 100 * (diDiffAbs[0] / (diSum[0] == 0 ? 1 : diSum[0]))) / (Period + 1);
            else
            {
                // get our first adx bar
                double ratioSum = 0;
                // Bar 1 seeds the plot: the loop stops once i + 1 passes CurrentBar, so it adds
                // only bar 1's ratio, yet the division below still uses Period; with Period 14 a
                // ratio of 0.5 seeds 100 × 0.5 / 14 ≈ 3.57.
                for (int i=0; i < Period; i++)
                {
                    if (i+1 > CurrentBar)
                        break;
                    ratioSum += diDiffAbs[i] / (diSum[i] == 0 ? 1 : diSum[i]);
                }
                Value[0] = (100 * ratioSum) / Period;
            }
        }

        #region Properties

        [NinjaScriptProperty]
        [Range(1, int.MaxValue)]
        [Display(ResourceType = typeof(Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 0)]
        public int Period
        { get; set; }

        #endregion
    }
}
