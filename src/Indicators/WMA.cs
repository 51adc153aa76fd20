/*
 * Linearly weighted average of the last Period inputs: the oldest gets weight 1 and the newest
 * weight Period, and the weighted sum is divided by the sum of weights, Period × (Period + 1) / 2.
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
using NinjaTrader.NinjaScript;

#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// A Weighted Moving Average (WMA) apply most weight to the most recent data, then smoothly taper off the weight given to the older data.
	/// </summary>
	public class WMA : Indicator
	{
		private int		weight;
		private double	price_summation;
		private double	summation_of_weight_and_price;
		private double	weight_summation;
		private int		wmaLastBar = -1;
		
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description					= "Weighted Moving Average (WMA) applies the most weight to the most recent data, smoothly reducing the weight given to older data.";
				Name						= "Moving Average Weighted (WMA)";
				IsSuspendedWhileInactive	= true;
				Period						= 14;

				AddPlot(new Stroke(Brushes.Orange, 2), PlotStyle.Line, "Value");
			}
		}

		protected override void OnBarUpdate()
		{
			if (CurrentBar < Period - 1)
			{
				Value[0] = 0;
				return;
			}
			
			// Computed once per bar; later calls on the same bar keep the first value even if the
			// input has changed.
			if (wmaLastBar != CurrentBar)
			{
				price_summation = 0;
				summation_of_weight_and_price = 0;
				weight_summation = 0;
				weight = 1;

				// The loop runs from oldest to newest, so weight grows with recency.
				for (int i = Period - 1; i >= 0; i--)
				{
					summation_of_weight_and_price += Input[i] * weight;
					price_summation += Input[i];
					weight_summation += weight;	
		
					weight++;
				}
									
				// E.g. Period 3 with inputs 1, 2, 3 from oldest to newest: (1·1 + 2·2 + 3·3) / 6 =
				// 14 / 6 ≈ 2.33.
				Value[0]				= summation_of_weight_and_price / weight_summation;
				wmaLastBar = CurrentBar;	
			}

		}
		
		#region Properties Tab
		[Range(1, int.MaxValue)]
		[NinjaScriptProperty]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 0)]
		public int Period
		{get; set;}
		#endregion
		
	}
}
