// Stand-in for the host platform: its namespaces that src/ names, its built-in indicators that the
// generated region of src/AddOns/pelmeRel.cs declares caches for, and the instrument and session
// types that fields are declared with.
namespace NinjaTrader.Cbi
{
	public class Instrument { public string FullName { get; set; } }
	public interface ISessionIterator { }
}
namespace NinjaTrader.Cbi.Connections { internal static class Namespace { } }
namespace NinjaTrader.Core { internal static class Namespace { } }
namespace NinjaTrader.Core.FloatingPoint { internal static class Namespace { } }
namespace NinjaTrader.Core.Extra.TimeSeries { internal static class Namespace { } }
namespace NinjaTrader.Gui.Chart.Dom { internal static class Namespace { } }
namespace NinjaTrader.Gui.SuperDom { internal static class Namespace { } }
namespace NinjaTrader.Plugins { internal static class Namespace { } }
namespace NinjaTrader.Vendor.MathNet.Numerics.Statistics { internal static class Namespace { } }
namespace NinjaTrader.NinjaScript.OrderFlowCues { internal static class Namespace { } }
namespace NinjaTrader.NinjaScript.OptimizationFitnesses { internal static class Namespace { } }
namespace NinjaTrader.NinjaScript.Indicators
{
	public class WoodiesCCI { }
	public class WoodiesPivots { }
	public class WisemanAlligator { }
	public class WisemanAwesomeOscillator { }
	public class WisemanFractal { }
	public class OrderFlowCumulativeDelta { }
	public class OrderFlowMarketDepthMap { }
	public class OrderFlowVWAP { }
	public class OrderFlowTradeDetector { }
}
