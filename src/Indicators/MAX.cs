/*
 * Tracks the highest input over the last Period bars without a full rescan on every bar: it keeps
 * the current maximum and the bar it came from, reuses it while that bar is inside the window and
 * rescans only after it drops out.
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
	/// Returns the maximum value of a given Price in a set number of periods.
	/// </summary>
	public class MAX : Indicator
	{
		private int		lastBar;
		private double	lastMax;
		private double	runningMax;
		private int		runningBar;
		private int		thisBar;
		private int		lookBack;

		protected override void OnStateChange()
	 	{
			if (State == State.SetDefaults)
			{
				Description			= "Returns the maximum value of a given Price in a set number of periods.";
				Name				= "MAX";
				IsSuspendedWhileInactive = true;
				IsAutoScale			= false;
				Period				= 14;

				AddPlot(new Stroke(Brushes.DarkCyan, 2), PlotStyle.Line, "MAX");
			}
		}

		protected override void OnBarUpdate()
		{
			if (CurrentBar == 0)
			{
				lastMax = double.MinValue;
				thisBar = 0;
			}
			else if (lastBar != CurrentBar)
			{
				lastBar		= CurrentBar;
				lookBack	= Math.Min(Period - 1, CurrentBar);

				// the previous maximum is reused while it is still inside the window
				if (CurrentBar - runningBar < Period)
				{
					lastMax = runningMax;
					thisBar = runningBar;
				}
				else
				{
					lastMax = double.MinValue;
					// Scans the previous Period − 1 bars; the current bar is compared just below.
					for (int i = 1; i <= lookBack; i++)
					{
						if (Input[i] > lastMax)
						{
							lastMax = Input[i];
							thisBar = CurrentBar - i;
						}
					}
				}
			}

			// The baseline fixed on the bar's first call is reused, so repeated calls on one bar
			// follow the latest input; a tie moves the maximum to the newer bar, keeping it in the
			// window longer.
			if (Input[0] >= lastMax)
			{
				runningMax = Input[0];
				runningBar = CurrentBar;
			}
			else
			{
				runningMax = lastMax;
				runningBar = thisBar;
			}

			// Zero until bar Period, as DonchianChannel and other callers see it.
			Value[0] = CurrentBar < Period ? 0 : runningMax;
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
