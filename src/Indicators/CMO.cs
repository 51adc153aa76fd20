/*
 * Measures momentum as the balance of up and down closes: each bar stores its close-to-close gain
 * or loss in one of two series, two SUM indicators total them over Period, and the plot is 100 ×
 * (up − down) / (up + down), from −100 to 100.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// The Chande Momentum Oscillator (CMO) is similar to the Relative Strength Index in that it uses up and down
	/// closing movements to determine the level of momentum. While the RSI Algorithm has a limit of (0 - 100), CMO
	/// momentum is measured (-100 to 100).
	/// </summary>
	public class CMO : Indicator
	{
		private Series<double> cmodown, cmoup;
		private SUM cmoDownSum, cmoUpSum;
		private int cmoLastBar;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= "The Chande Momentum Oscillator (CMO) is similar to the Relative Strength Index.";
				Name										= "Chande Momentum (CMO)";
				IsSuspendedWhileInactive					= true;
				Period										= 14;
					
				AddPlot(new Stroke(Brushes.DodgerBlue, 2), PlotStyle.Line, "Values");
				AddLine(Brushes.PaleVioletRed, -30, "Oversold");
				AddLine(Brushes.YellowGreen, 30, "Overbought");
			}
			else if (State == State.Configure)
			{
				cmodown		= new Series<double>(this);
				cmoup		= new Series<double>(this);
				// SUM reads these series as they fill, so cmodown and cmoup must be written on
				// every bar, warm-up included.
				cmoDownSum	= SUM(cmodown, Period);
				cmoUpSum	= SUM(cmoup, Period);
			}
		}

		protected override void OnBarUpdate()
		{	
			// The first Period bars write zeros, which SUM then counts as bars with no movement.
			if (CurrentBar < Period)
			{
				cmodown[0]	= 0;
				cmoup[0]	= 0;
				Value[0]	= 0;
				return;
			}

			// Moves are stored once per bar; a later call on the same bar keeps the first values
			// and only recomputes the plot.
			if (cmoLastBar != CurrentBar) 
			{
				if (CurrentBar == 0) 
					return;

				if (Close[0] < Close[1])
				{
					cmodown[0]	= Close[1] - Close[0];
					cmoup[0]	= 0;
				}
				else if (Close[0] > Close[1]) 
				{
					cmoup[0]	= Close[0] - Close[1];
					cmodown[0]	= 0;
				}
				else 
				{
					cmoup[0]	= 0;
					cmodown[0]	= 0;
				}
			}

			double down	= cmoDownSum[0];
			double up	= cmoUpSum[0];

			// E.g. up total 30, down total 10: 100 × 20 / 40 = 50; a window with no move gives 0.
			Value[0] = up + down == 0 ? 0 : 100 * (up - down) / (up + down);		
			cmoLastBar = CurrentBar;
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
