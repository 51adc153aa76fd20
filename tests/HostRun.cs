using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaScripts.Tests
{
	/// <summary>Does the host's part for a test: starts an indicator and feeds it bars one by one.</summary>
	internal static class HostRun
	{
		/// <summary>Each bar's plot values, in plot order.</summary>
		public static List<double[]> Over(Indicator indicator, Bars bars, params (double Open, double High, double Low, double Close, double Volume)[] feed)
		{
			if (indicator.Bars == null)
				indicator.Start(bars);
			List<double[]> rows = new List<double[]>();
			foreach (var bar in feed)
			{
				bars.Add(new DateTime(2026, 1, 5, 9, 30, 0).AddMinutes(bars.Count), bar.Open, bar.High, bar.Low, bar.Close, bar.Volume);
				indicator.Update();
				rows.Add(indicator.Values.Select(v => v[0]).ToArray());
			}
			return rows;
		}

		public static List<double[]> Over(Indicator indicator, params (double Open, double High, double Low, double Close, double Volume)[] feed)
		{
			return Over(indicator, new Bars(), feed);
		}

		/// <summary>Bars whose open, high, low and close are all the given close, volume 100.</summary>
		public static List<double[]> Closes(Indicator indicator, params double[] closes)
		{
			return Over(indicator, closes.Select(c => (c, c, c, c, 100.0)).ToArray());
		}

		/// <summary>The first plot of each bar.</summary>
		public static double[] First(this List<double[]> rows) { return rows.Select(r => r[0]).ToArray(); }
	}
}
