// Stand-in for the host platform: runs an indicator the way the host does (states, one
// OnBarUpdate per bar, barsAgo-indexed series, plots and lines, child indicators kept in step).
using System;
using System.Collections.Generic;
using NinjaTrader.Data;
using NinjaTrader.Gui;

namespace NinjaTrader.NinjaScript
{
	public enum State { SetDefaults, Configure, DataLoaded, Historical, Realtime, Terminated }

	public enum Calculate { OnBarClose, OnEachTick, OnPriceChange }

	[AttributeUsage(AttributeTargets.Property)]
	public class NinjaScriptPropertyAttribute : Attribute { }

	/// <summary>A value per bar, read by barsAgo: [0] is the bar being processed, [1] the one before.</summary>
	public interface ISeries<T>
	{
		T this[int barsAgo] { get; }
		int Count { get; }
	}

	public class Series<T> : ISeries<T>
	{
		private readonly NinjaScriptBase owner;
		private readonly List<T> values = new List<T>();

		public Series(NinjaScriptBase owner) { this.owner = owner; }

		internal NinjaScriptBase Owner { get { return owner; } }

		public int Count { get { return values.Count; } }

		public T this[int barsAgo]
		{
			get
			{
				int index = owner.Bars.Cursor - barsAgo;
				owner.Update(owner.Bars.Cursor);
				if (index < 0 || barsAgo < 0)
					throw new ArgumentOutOfRangeException(nameof(barsAgo), "barsAgo " + barsAgo + " is outside the bars loaded");
				return index < values.Count ? values[index] : default(T);
			}
			set
			{
				int index = owner.Bars.Cursor - barsAgo;
				while (values.Count <= index)
					values.Add(default(T));
				values[index] = value;
			}
		}
	}

	/// <summary>One price field of the loaded bars as a series.</summary>
	public class PriceSeries<T> : ISeries<T>
	{
		private readonly Bars bars;
		private readonly Func<int, T> read;

		public PriceSeries(Bars bars, Func<int, T> read) { this.bars = bars; this.read = read; }

		public int Count { get { return bars.Count; } }

		public T this[int barsAgo]
		{
			get
			{
				int index = bars.Cursor - barsAgo;
				if (index < 0 || barsAgo < 0)
					throw new ArgumentOutOfRangeException(nameof(barsAgo), "barsAgo " + barsAgo + " is outside the bars loaded");
				return read(index);
			}
		}
	}

	public abstract class NinjaScriptBase
	{
		private State state;
		private int seenTick = -1;

		protected NinjaScriptBase()
		{
			CurrentBar = -1;
			Calculate = Calculate.OnBarClose;
			Plots = new Plot[0];
			Lines = new Line[0];
			Values = new Series<double>[0];
			SetState(State.SetDefaults);
		}

		public string Name { get; set; }
		public string Description { get; set; }
		public Calculate Calculate { get; set; }
		public bool IsOverlay { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }
		public bool IsAutoScale { get; set; }

		public State State { get { return state; } }
		public int CurrentBar { get; private set; }
		public Bars Bars { get; private set; }
		public ISeries<double> Input { get; private set; }
		public ISeries<double> Open { get; private set; }
		public ISeries<double> High { get; private set; }
		public ISeries<double> Low { get; private set; }
		public ISeries<double> Close { get; private set; }
		public ISeries<double> Volume { get; private set; }
		/// <summary>(High + Low + Close) / 3 of each bar.</summary>
		public ISeries<double> Typical { get; private set; }
		public ISeries<DateTime> Time { get; private set; }
		public Series<double>[] Values { get; private set; }
		public Series<double> Value { get { return Values[0]; } }
		public Plot[] Plots { get; private set; }
		public Line[] Lines { get; private set; }
		public double TickSize { get { return Bars == null ? 0.01 : Bars.TickSize; } }
		/// <summary>The script that made this one through a factory method, if any.</summary>
		public NinjaScriptBase Parent { get; private set; }

		protected virtual void OnStateChange() { }
		protected virtual void OnBarUpdate() { }

		private void SetState(State next)
		{
			state = next;
			OnStateChange();
		}

		public void SetInput(ISeries<double> input) { Input = input; }

		/// <summary>Attaches the script to bars (and an input other than Close, if given) and runs it to DataLoaded.</summary>
		public void Start(Bars bars, ISeries<double> input = null, NinjaScriptBase parent = null)
		{
			Bars = bars;
			Parent = parent;
			Open = new PriceSeries<double>(bars, i => bars.GetOpen(i));
			High = new PriceSeries<double>(bars, i => bars.GetHigh(i));
			Low = new PriceSeries<double>(bars, i => bars.GetLow(i));
			Close = new PriceSeries<double>(bars, i => bars.GetClose(i));
			Volume = new PriceSeries<double>(bars, i => bars.GetVolume(i));
			Typical = new PriceSeries<double>(bars, i => (bars.GetHigh(i) + bars.GetLow(i) + bars.GetClose(i)) / 3);
			Time = new PriceSeries<DateTime>(bars, i => bars.GetTime(i));
			Input = input ?? Close;
			SetState(State.Configure);
			SetState(State.DataLoaded);
			SetState(State.Historical);
		}

		/// <summary>Brings the script up to the newest loaded bar.</summary>
		public void Update() { Update(Bars.Count - 1); }

		/// <summary>Processes bars up to <paramref name="target"/>; the newest bar is processed again when it changed since.</summary>
		public void Update(int target)
		{
			if (Bars == null)
				return;
			while (CurrentBar < target || (CurrentBar == target && target == Bars.Count - 1 && seenTick != Bars.Tick))
			{
				if (CurrentBar < target)
					CurrentBar++;
				seenTick = Bars.Tick;
				int saved = Bars.Cursor;
				Bars.Cursor = CurrentBar;
				try { OnBarUpdate(); }
				finally { Bars.Cursor = saved; }
			}
		}

		public void Terminate() { SetState(State.Terminated); }

		protected void AddPlot(Stroke stroke, PlotStyle plotStyle, string name)
		{
			Array.Resize(ref plotsStore, plotsStore.Length + 1);
			plotsStore[plotsStore.Length - 1] = new Plot { Name = name, Stroke = stroke, PlotStyle = plotStyle };
			Plots = plotsStore;
			Series<double>[] values = Values;
			Array.Resize(ref values, values.Length + 1);
			values[values.Length - 1] = new Series<double>(this);
			Values = values;
		}

		protected void AddPlot(Stroke stroke, string name) { AddPlot(stroke, PlotStyle.Line, name); }

		protected void AddPlot(System.Windows.Media.Brush brush, string name) { AddPlot(new Stroke(brush), PlotStyle.Line, name); }

		protected void AddLine(Stroke stroke, double value, string name)
		{
			Line[] lines = Lines;
			Array.Resize(ref lines, lines.Length + 1);
			lines[lines.Length - 1] = new Line { Name = name, Stroke = stroke, Value = value };
			Lines = lines;
		}

		protected void AddLine(System.Windows.Media.Brush brush, double value, string name) { AddLine(new Stroke(brush), value, name); }

		private Plot[] plotsStore = new Plot[0];

		/// <summary>Output of the host's log and output window.</summary>
		public static Action<string> Output = Console.WriteLine;

		protected void Print(object value) { Output(value == null ? string.Empty : value.ToString()); }
	}

	public class Plot
	{
		public string Name { get; set; }
		public Stroke Stroke { get; set; }
		public PlotStyle PlotStyle { get; set; }
	}

	public class Line
	{
		public string Name { get; set; }
		public Stroke Stroke { get; set; }
		public double Value { get; set; }
	}

	public abstract class IndicatorBase : NinjaScriptBase, ISeries<double>
	{
		/// <summary>An indicator read as a series gives its first plot.</summary>
		public double this[int barsAgo] { get { return Value[barsAgo]; } }

		public int Count { get { return Value.Count; } }

		/// <summary>Returns the cached instance made for this input and these settings, or starts the new one and keeps it.</summary>
		protected T CacheIndicator<T>(T indicator, ISeries<double> input, ref T[] cache) where T : IndicatorBase
		{
			indicator.Start(Bars, input ?? Input, this);
			T[] grown = cache ?? new T[0];
			Array.Resize(ref grown, grown.Length + 1);
			grown[grown.Length - 1] = indicator;
			cache = grown;
			return indicator;
		}

		/// <summary>True when the instance reads the same series as <paramref name="input"/>.</summary>
		public bool EqualsInput(ISeries<double> input) { return ReferenceEquals(Input, input); }
	}

	public abstract class StrategyBase : NinjaScriptBase { }
}

namespace NinjaTrader.Data
{
	/// <summary>The loaded bars; <see cref="Cursor"/> is the bar being processed now.</summary>
	public class Bars
	{
		private readonly List<DateTime> times = new List<DateTime>();
		private readonly List<double> opens = new List<double>(), highs = new List<double>(), lows = new List<double>(), closes = new List<double>(), volumes = new List<double>();

		public int Count { get { return times.Count; } }
		public int Cursor { get; set; }
		/// <summary>Changes each time a bar is added or the newest bar is updated.</summary>
		public int Tick { get; private set; }
		public double TickSize { get; set; } = 0.01;

		public void Add(DateTime time, double open, double high, double low, double close, double volume)
		{
			times.Add(time); opens.Add(open); highs.Add(high); lows.Add(low); closes.Add(close); volumes.Add(volume);
			Cursor = Count - 1;
			Tick++;
		}

		/// <summary>A new trade on the newest bar: its close, high, low and volume move.</summary>
		public void UpdateLast(double price, double addedVolume)
		{
			int last = Count - 1;
			closes[last] = price;
			highs[last] = Math.Max(highs[last], price);
			lows[last] = Math.Min(lows[last], price);
			volumes[last] += addedVolume;
			Tick++;
		}

		public DateTime GetTime(int index) { return times[index]; }
		public double GetOpen(int index) { return opens[index]; }
		public double GetHigh(int index) { return highs[index]; }
		public double GetLow(int index) { return lows[index]; }
		public double GetClose(int index) { return closes[index]; }
		public double GetVolume(int index) { return volumes[index]; }
	}
}
