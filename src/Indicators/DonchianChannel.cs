/*
 * Builds a price channel from a MAX of highs and a MIN of lows over Period bars, with the mean as
 * their midpoint. Upper, Mean and Lower map to Values 0, 1 and 2 in the order the plots are added.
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
	/// This function looks back xx number of days and calculates the highest high & lowest low.
	/// Mean = (Upper + Lower) / 2.
	/// </summary>
	public class DonchianChannel : Indicator
	{
		private MAX upper;
		private MIN lower;
		private int startBar;

		protected override void OnStateChange()
		{
			if (State == State.SetDefaults)
			{
				Description		= "The Donchian Channel is an indicator used to identify volatility breakouts by measuring the highest high and lowest low over a period of time and plotting them as bands";
				Name			= "Donchian Channel";
				IsSuspendedWhileInactive	= true;
				Period			= 20;

				AddPlot(new Stroke(Brushes.SteelBlue, 2), PlotStyle.Line, "Upper");
				AddPlot(new Stroke(Brushes.DimGray, 2), PlotStyle.Line, "Mean");
				AddPlot(new Stroke(Brushes.SteelBlue, 2), PlotStyle.Line, "Lower");
			}
			else if (State == State.Configure)
			{
				// Created here, once Period is set, so both inner indicators use the configured
				// value.
				upper = MAX(High, Period);
				lower = MIN(Low, Period);
				startBar = Period;
			}
		}

		protected override void OnBarUpdate()
		{
			// Until bar Period all three plots read zero, matching MAX and MIN, which also return
			// zero before that bar.
			if (CurrentBar < startBar)
				Upper[0] = Lower[0] = Mean[0] = 0;
			else
			{	
				Upper[0]	= upper[0];
				Lower[0]	= lower[0];
				// E.g. upper 110 and lower 100 give a mean of 105.
				Mean[0]		= (Upper[0] + Lower[0]) / 2;
			}
		}
		#region Properties

		/// <summary>
		/// Each index must match the AddPlot order above; reordering the plots without changing
		/// these getters swaps the lines.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Upper
		{ get { return Values[0]; } }

		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Lower
		{ get { return Values[2]; } }

		[Browsable(false)]
		[XmlIgnore]
		public Series<double> Mean
		{ get { return Values[1]; } }


		[NinjaScriptProperty]
		[Range(1, int.MaxValue)]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Period", GroupName = "NinjaScriptParameters", Order = 0)]
		public int Period
		{ get; set; }
		#endregion
	}
}
