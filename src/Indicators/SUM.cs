/*
 * Adds the last Period inputs afresh on each call, with no running state, and plots zero before
 * bar Period.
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
	/// The sum function returns the sum of the data over a number of periods.
	/// </summary>
	public class SUM : Indicator
	{
		private int startBar;

		protected override void OnStateChange()
	 	{
			if (State == State.SetDefaults)
			{
				Description					= "Sum of the data over a number of periods.";
				Name						= "SUM";
				IsSuspendedWhileInactive	= true;
				IsAutoScale					= false;
				Period						= 10;

				AddPlot(new Stroke(Brushes.DarkCyan, 2), PlotStyle.Line, "SUM");
			}
			else if (State == State.Configure)
			{
				// Output stays zero through bar Period − 1 even though a full window exists there;
				// the first sum appears at bar Period.
				startBar					= Period;
			}
		}

		protected override void OnBarUpdate()
		{
			if (CurrentBar < startBar)
			{
				Value[0] = 0;
				return;
			}
			
			double sum = 0;
			
			// E.g. Period 3 at bar 3 adds bars 1, 2 and 3, oldest first.
			for (int i = Period - 1; i >= 0; i--)
				sum += Input[i];

			Value[0] = sum;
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
