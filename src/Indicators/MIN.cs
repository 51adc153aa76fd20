/*
 * Tracks the lowest input over the last Period bars by keeping the current minimum and its bar,
 * reusing it while that bar is inside the window and rescanning only after it leaves.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.Data;
using System.ComponentModel.DataAnnotations;
#endregion

namespace NinjaTrader.NinjaScript.Indicators
{
	/// <summary>
	/// Returns the minimum value of a given Price in a set number of periods.
	/// </summary>
	public class MIN : Indicator
	{
		private int		lastBar;
		private double	lastMin;
		private double	runningMin;
		private int		runningBar;
		private int		thisBar;
		private int		lookBack;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description			= "Returns the minimum value of a given Price in a set number of periods.";
				Name				= "MIN";
				IsSuspendedWhileInactive = true;
				IsAutoScale			= false;
				Period				= 14;

				AddPlot(new Stroke(Brushes.DarkCyan, 2), PlotStyle.Line, "MIN");
			}
		}

		protected override void OnBarUpdate()
		{
			if (CurrentBar == 0)
			{
				lastMin = double.MaxValue;
				thisBar = 0;
			}
			else if (lastBar != CurrentBar)
			{
				lastBar		= CurrentBar;
				lookBack	= Math.Min(Period - 1, CurrentBar);

				// the previous minimum is reused while it is still inside the window
				if (CurrentBar - runningBar < Period)
				{
					lastMin = runningMin;
					thisBar = runningBar;
				}
				else
				{
					lastMin = double.MaxValue;
					// Scans the previous Period − 1 bars; the current bar is compared just below.
					for (int i = 1; i <= lookBack; i++)
					{
						if (Input[i] < lastMin)
						{
							lastMin = Input[i];
							thisBar = CurrentBar - i;
						}
					}
				}
			}

			// The baseline fixed on the bar's first call is reused, so repeated calls on one bar
			// follow the latest input; a tie moves the minimum to the newer bar, keeping it in the
			// window longer.
			if (Input[0] <= lastMin)
			{
				runningMin = Input[0];
				runningBar = CurrentBar;
			}
			else
			{
				runningMin = lastMin;
				runningBar = thisBar;
			}

			// Zero until bar Period.
			Value[0] = CurrentBar < Period ? 0 : runningMin;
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
