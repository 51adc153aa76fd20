/*
 * Population standard deviation of the input over Period bars, found from two SMAs: one of the
 * input and one of its squares kept in inputSquared. Both sums are recovered by multiplying the
 * averages by Period.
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
	/// The StdDev indicator calculates the standard deviation and plots the result for a user
	/// defined period. Standard Deviation is useful when used to analyze the volatility of a
	/// commodity price. Standard Deviation calculates how much prices tend to diverge from a
	/// simple moving average in either directions. If prices are directionless then a low standard
	/// deviation indicates a stable future and a high standard deviation indicates an unstable
	/// future. If the price is trending, then a high standard deviation figure would indicate that
	/// prices are fluctuating widely with large price swings, while a small standard deviation
	/// indicates the opposite.
	/// </summary>
	public class StdDev : Indicator
	{
		private Series<double> inputSquared;
		private int _period;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description									= "The StdDev indicator calculates the standard deviation and plots the result for a user-defined period.";
				Name										= "StdDev";
				IsSuspendedWhileInactive					= true;
				Period										= 20;

				AddPlot(new Stroke(Brushes.DarkCyan, 2), PlotStyle.Line, "StdDev");
			}
			else if (State == State.Configure)
			{
				inputSquared								= new Series<double>(this);
			}
		}

		protected override void OnBarUpdate()
		{
			// Written on every bar, before the warm-up check, so the SMA of squares has a full
			// history.
			inputSquared[0]						= Input[0] * Input[0];

			// Zero until bar Period, when both SMAs have a full window.
			if (CurrentBar < _period)
			{
				Value[0]						= 0;
			}
			else 
			{
				double sum					= SMA(Input, Period)[0]*Period;
				double sumSqr				= SMA(inputSquared, Period)[0]*Period;
				// Variance as (Σx² − (Σx)² / N) / N; e.g. inputs 1, 2, 3 with Period 3: (14 − 36 /
				// 3) / 3 ≈ 0.667, square root ≈ 0.816.
				double variance				= (sumSqr-(sum*sum)/Period)/Period;

			    // Math.Max clips small negative variances from rounding to zero before the square
			    // root.
			    Value[0]					= Math.Sqrt(Math.Max(0, variance));
			}
		}

		#region Properties

		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 0)]
		public int Period
		{ 
			get { return _period; }
			set
			{
				// Values below 1 become 1, so the divisions by Period never see zero.
				_period = Math.Max(1, value);
			}
		}
		#endregion
	}
}
