/*
 * Declares BarBaggage, a serializable record of what followed a bar: price changes over short,
 * base and long horizons, an efficiency score, excursion values for both directions, a timestamp,
 * a bias string and optional metadata. It holds data only and validates none of it.
 */
using System;
using System.Net.Http;
using System.Collections.Concurrent;
using Newtonsoft.Json;

using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;
using System.Windows;
using NinjaTrader.Data;
using System.ComponentModel.DataAnnotations;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.Gui.NinjaScript;

namespace NinjaTrader.NinjaScript.Indicators
{
    public partial class pelmeRel : Indicator, NinjaTrader.NinjaScript.AddOns.IProfileBarsAccessor
    {
        #region CLASS BarBaggage
        /// <summary>
        /// Marks the type for the runtime's formatter-based serializers; Json.NET writes the public
        /// properties either way.
        /// </summary>
        [Serializable]
        public class BarBaggage
        {
            public float PriceChange { get; set; }    // Price change over main 3 or sessionprice for some period of time.
            public float PriceChangeNear { get; set; } // Shorter-term price change for Scalp horizon (e.g., 30 sec)
            public float PriceChangeFar { get; set; }  // Longer-term price change for Swing horizon (e.g., 10 min)
            public float EfficiencyScore { get; set; }       // measures how effectively did price progressed, lower the value more time needed to reach price.
                                                               // lowr than 10% is consolidation, upper than 20% is momentum, between is considered uncertainity zone!
            public float MfeShort { get; set; }
            public float MfeLong { get; set; }
            public DateTime Timestamp { get; set; }
            /// <summary>
            /// Free text rather than the MarketBias enum, so any string is accepted.
            /// </summary>
            public string Bias { get; set; }
            public string Metadata { get; set; } = null;
        }
        #endregion
    }
}
