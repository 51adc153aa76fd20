/*
 * Holds extra per-bar analytics reached through BarObject.Metrics: an ML input list, imbalance and
 * volume-weighted figures and a profile-shape array.
 */
using System.Collections.Generic;

namespace NinjaTrader.NinjaScript.Indicators
{
    public partial class pelmeRel : Indicator, NinjaTrader.NinjaScript.AddOns.IProfileBarsAccessor
    {
        #region CLASS BarMetrics
        public class BarMetrics
        {
            /// <summary>
            /// Null until assigned, as is ProfileShape.
            /// </summary>
            public List<float> MLinputs;
            public float ImbalanceStrength { get; set; }
            public float ImbalanceMomentum { get; set; }
            public float ImbalanceMomentumDelta { get; set; }
            public float VWSD { get; set; }
            public float VWSD_Z { get; set; }
            public float normalizedPriceDeviation { get; set; }
            public float[] ProfileShape { get; set; }
        }
        #endregion
    }
}
