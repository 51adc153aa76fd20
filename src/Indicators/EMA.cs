/*
 * Exponential average: before bar Period − 1 it echoes the input, then each bar blends the new
 * input with the previous output using K = 2 / (Period + 1).
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.Data;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Exponential Moving Average (EMA) is a type of moving average (MA)that places a greater weight
	/// and significance on the most recent data points.
	/// </summary>
	public class EMA : Indicator
	{
		private double current;
		private double K;
		private int lastBar;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description			= "Exponential Moving Average.";
				Name				= "Moving Average Exponential (EMA)";
				IsSuspendedWhileInactive = true;
				Period				= 14;

				AddPlot(new Stroke(Brushes.DimGray, 2), PlotStyle.Line, "Value");
			}
		}

		protected override void OnBarUpdate()
		{			
			if (CurrentBar < Period - 1)
			{
				Value[0] = Input[0];
				return;
			}

			// K is set once on the first full bar and kept in the field for all later bars; e.g.
			// Period 14 gives 2 / 15 ≈ 0.133.
			if (CurrentBar == Period - 1)
				K = 2.0 / (1 + Period);	

            // On the first full bar Value[1] is the echoed input, so that input seeds the average.
            Value[0] = Input[0] * K + (CurrentBar == 0 ? current : Value[1]) * (1 - K);
            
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
