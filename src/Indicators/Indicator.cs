#region Using declarations
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.Indicators;
using NinjaTrader.NinjaScript.DrawingTools;
#endregion


namespace NinjaTrader.NinjaScript.Indicators
{
	#region NinjaScript generated code. Neither change nor remove.

	public partial class Indicator : NinjaTrader.Gui.NinjaScript.IndicatorRenderBase
	{
		/// <summary>
		/// Each factory returns the instance already made for the same input and parameters, so a
		/// child indicator made on one bar is the same one on the next.
		/// </summary>
		public EMA EMA(int period)
		{
			return EMA(Input, period);
		}

		public EMA EMA(ISeries<double> input, int period)
		{
			if (cacheEMA != null)
				foreach (EMA cached in cacheEMA)
					if (cached.Period == period && cached.EqualsInput(input))
						return cached;
			return CacheIndicator<EMA>(new EMA { Period = period }, input, ref cacheEMA);
		}

		public SMA SMA(ISeries<double> input, int period)
		{
			if (cacheSMA != null)
				foreach (SMA cached in cacheSMA)
					if (cached.Period == period && cached.EqualsInput(input))
						return cached;
			return CacheIndicator<SMA>(new SMA { Period = period }, input, ref cacheSMA);
		}

		public SUM SUM(ISeries<double> input, int period)
		{
			if (cacheSUM != null)
				foreach (SUM cached in cacheSUM)
					if (cached.Period == period && cached.EqualsInput(input))
						return cached;
			return CacheIndicator<SUM>(new SUM { Period = period }, input, ref cacheSUM);
		}

		public MAX MAX(ISeries<double> input, int period)
		{
			if (cacheMAX != null)
				foreach (MAX cached in cacheMAX)
					if (cached.Period == period && cached.EqualsInput(input))
						return cached;
			return CacheIndicator<MAX>(new MAX { Period = period }, input, ref cacheMAX);
		}

		public WMA WMA(ISeries<double> input, int period)
		{
			if (cacheWMA != null)
				foreach (WMA cached in cacheWMA)
					if (cached.Period == period && cached.EqualsInput(input))
						return cached;
			return CacheIndicator<WMA>(new WMA { Period = period }, input, ref cacheWMA);
		}

		public CMO CMO(ISeries<double> input, int period)
		{
			if (cacheCMO != null)
				foreach (CMO cached in cacheCMO)
					if (cached.Period == period && cached.EqualsInput(input))
						return cached;
			return CacheIndicator<CMO>(new CMO { Period = period }, input, ref cacheCMO);
		}

		public StdDev StdDev(ISeries<double> input, int period)
		{
			if (cacheStdDev != null)
				foreach (StdDev cached in cacheStdDev)
					if (cached.Period == period && cached.EqualsInput(input))
						return cached;
			return CacheIndicator<StdDev>(new StdDev { Period = period }, input, ref cacheStdDev);
		}

		public MIN MIN(ISeries<double> input, int period)
		{
			if (cacheMIN != null)
				foreach (MIN cached in cacheMIN)
					if (cached.Period == period && cached.EqualsInput(input))
						return cached;
			return CacheIndicator<MIN>(new MIN { Period = period }, input, ref cacheMIN);
		}
	}

	#endregion
}
