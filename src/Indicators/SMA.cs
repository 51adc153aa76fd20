/*
 * Simple average kept as a running sum: the first full bar adds Period inputs, each later bar
 * drops the input that left the window and adds the new one, and the total is divided by Period.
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
	/// A simple moving average (SMA) is the average price for a specified period.
	/// </summary>
	public class SMA : Indicator
	{
		private double total;
		private double storedRunningSum = 0;
		private int lastBar = 0;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description			= "Simple moving average (average price for a specified period).";
				Name				= "Moving Average Simple (SMA)";
				IsSuspendedWhileInactive = true;
				Period				= 14;

				AddPlot(new Stroke(Brushes.DodgerBlue, 2), PlotStyle.Line, "Value");
			}
		}

		protected override void OnBarUpdate()
		{
			// Value[0] = 0 at the beginning gives a cleaner look.
			if (CurrentBar < Period - 1)
			{
				Value[0] = 0;
				return;
			}

			// we will only want to reset our stored running sum if we have a new bar coming
			if (lastBar != CurrentBar)
			{
				// The previous bar's total is saved on a bar's first call, so repeated calls on
				// the same bar rebuild from it instead of subtracting twice.
				storedRunningSum = total;
				lastBar = CurrentBar;
			}

			if (CurrentBar == Period - 1)
			{
				total = 0;
				for (int i = 0; i < Period; i++)
					total += Input[i];
			}
			else
				total	= storedRunningSum - Input[Period] + Input[0];
				
			// E.g. Period 3 with inputs 1, 2, 3 gives 6 / 3 = 2; a next input of 4 gives 6 − 1 + 4
			// = 9, so 3.
			Value[0] = total / Period;	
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
