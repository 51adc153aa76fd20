/*
 * A chart style whose only member is a private object field.
 */
#region Using declarations
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
#endregion

namespace NinjaTrader.NinjaScript.ChartStyles
{
	public class NullStyle : ChartStyle
	{
		private object state;
	}
}
