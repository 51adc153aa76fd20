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

	}

	#endregion
}
