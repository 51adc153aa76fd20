// Stand-in for the host platform's chart and settings types: only the members src/ uses.
using System;
using System.Globalization;
using System.Windows.Media;

namespace NinjaTrader.Gui
{
	public enum PlotStyle { Line, Bar, Dot, Hash, Square, TriangleUp, TriangleDown }

	public enum DashStyleHelper { Solid, Dash, DashDot, DashDotDot, Dot }

	/// <summary>A pen for plots and lines: brush, dash style and width.</summary>
	public class Stroke
	{
		public Stroke() : this(Brushes.Black) { }
		public Stroke(Brush brush) : this(brush, DashStyleHelper.Solid, 1) { }
		public Stroke(Brush brush, float width) : this(brush, DashStyleHelper.Solid, width) { }
		public Stroke(Brush brush, DashStyleHelper dashStyle, float width)
		{
			Brush = brush;
			DashStyleHelper = dashStyle;
			Width = width;
		}

		public Brush Brush { get; set; }
		public DashStyleHelper DashStyleHelper { get; set; }
		public float Width { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyEditorAttribute : Attribute
	{
		public PropertyEditorAttribute(string editorType) { EditorType = editorType; }
		public PropertyEditorAttribute(string editorType, string option) { EditorType = editorType; }
		public string EditorType { get; private set; }
	}

	/// <summary>Turns a brush into the text kept in saved settings and back.</summary>
	public static class Serialize
	{
		public static string BrushToString(Brush brush)
		{
			SolidColorBrush solid = brush as SolidColorBrush;
			return solid == null ? string.Empty : solid.Color.ToString();
		}

		public static Brush StringToBrush(string text)
		{
			if (string.IsNullOrEmpty(text) || text[0] != '#' || text.Length != 9)
				return null;
			uint argb = uint.Parse(text.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			return new SolidColorBrush(Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb));
		}
	}
}

namespace NinjaTrader.Gui.Tools
{
	public class SimpleFont
	{
		public SimpleFont() : this("Arial", 12) { }
		public SimpleFont(string familyName, double size) { Family = familyName; Size = size; }
		public string Family { get; set; }
		public double Size { get; set; }
		public bool Bold { get; set; }
	}

	public class TimeEditorKey { }
}

namespace NinjaTrader.Gui.NinjaScript
{
	public abstract class IndicatorRenderBase : NinjaTrader.NinjaScript.IndicatorBase { }

	public abstract class StrategyRenderBase : NinjaTrader.NinjaScript.StrategyBase { }
}

namespace NinjaTrader.Gui.Chart
{
	public class ChartStyle : NinjaTrader.NinjaScript.NinjaScriptBase { }
	public class ChartScale { }
	public class ChartControl { }
	public class Chart { }
}

namespace NinjaTrader.Custom
{
	/// <summary>
	/// The host's display texts. Display attributes name a text by key; a key with no entry here is
	/// shown as written, so literal captions can be read too.
	/// </summary>
	public class Resource
	{
		public static string Default { get { return "Default"; } }
		public static string NinjaScriptParameters { get { return "Parameters"; } }
		public static string Period { get { return "Period"; } }
		public static string Fast { get { return "Fast"; } }
		public static string Slow { get { return "Slow"; } }
		public static string Smooth { get { return "Smooth"; } }
	}

	public class ResourceEnumConverter { }
}
