/*
 * Carries K, the Minkowski power, the distance metric and a list of labelled feature vectors as
 * settable properties, a shape a serializer can write and read back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using NinjaTrader.NinjaScript.DrawingTools;

using NinjaTrader.Gui.Chart;
using System.Windows;
using NinjaTrader.Data;
namespace NinjaTrader.NinjaScript.Indicators
{
    public partial class pelmeRel : Indicator, NinjaTrader.NinjaScript.AddOns.IProfileBarsAccessor
    {
        // class to support serialisation
        [Serializable]
        public class KnnClassifierDto<T>
        {
            public int K { get; set; }
            public float MinkowskiP { get; set; }
            public DistanceMetric Metric { get; set; }
            /// <summary>
            /// Null unless set; each TrainingPoint pairs one feature array with its label of type
            /// T.
            /// </summary>
            public List<TrainingPoint<T>> Points { get; set; }
        }

        [Serializable]
        public class TrainingPoint<T>
        {
            public float[] Features { get; set; }
            public T Label { get; set; }
        }
    }
}
