// Stand-in for the few WPF types src/ touches (brushes, colours, a point, control types that
// fields are declared with); WPF itself is not rebuilt, these carry only what src/ calls.
using System;
using System.Globalization;

namespace System.Windows
{
	public struct Point
	{
		public Point(double x, double y) { X = x; Y = y; }
		public double X { get; set; }
		public double Y { get; set; }
	}

	/// <summary>
	/// Takes EventArgs in this stub; WPF's RoutedEventHandler takes RoutedEventArgs.
	/// </summary>
	public delegate void RoutedEventHandler(object sender, EventArgs e);
}

namespace System.Windows.Media
{
	public struct Color : IEquatable<Color>
	{
		public byte A, R, G, B;

		public static Color FromArgb(byte a, byte r, byte g, byte b) { return new Color { A = a, R = r, G = g, B = b }; }
		public static Color FromRgb(byte r, byte g, byte b) { return FromArgb(255, r, g, b); }

		public bool Equals(Color other) { return A == other.A && R == other.R && G == other.G && B == other.B; }
		public override bool Equals(object obj) { return obj is Color && Equals((Color)obj); }
		public override int GetHashCode() { return (A << 24) | (R << 16) | (G << 8) | B; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B); }
	}

	public abstract class Brush
	{
		public bool IsFrozen { get; private set; }
		public void Freeze() { IsFrozen = true; }
	}

	public class SolidColorBrush : Brush
	{
		public SolidColorBrush(Color color) { Color = color; }
		public Color Color { get; private set; }
	}

	public static class Brushes
	{
		/// <summary>
		/// Each read of a colour here builds a new brush that is not frozen, whereas WPF's Brushes
		/// gives frozen brushes.
		/// </summary>
		private static SolidColorBrush Make(uint rgb) { return new SolidColorBrush(Color.FromRgb((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb)); }

		public static SolidColorBrush Black { get { return Make(0x000000); } }
		public static SolidColorBrush White { get { return Make(0xFFFFFF); } }
		public static SolidColorBrush Red { get { return Make(0xFF0000); } }
		public static SolidColorBrush Green { get { return Make(0x008000); } }
		public static SolidColorBrush DarkCyan { get { return Make(0x008B8B); } }
		public static SolidColorBrush DimGray { get { return Make(0x696969); } }
		public static SolidColorBrush DodgerBlue { get { return Make(0x1E90FF); } }
		public static SolidColorBrush Gainsboro { get { return Make(0xDCDCDC); } }
		public static SolidColorBrush Goldenrod { get { return Make(0xDAA520); } }
		public static SolidColorBrush LightBlue { get { return Make(0xADD8E6); } }
		public static SolidColorBrush Orange { get { return Make(0xFFA500); } }
		public static SolidColorBrush PaleVioletRed { get { return Make(0xDB7093); } }
		public static SolidColorBrush RoyalBlue { get { return Make(0x4169E1); } }
		public static SolidColorBrush SlateBlue { get { return Make(0x6A5ACD); } }
		public static SolidColorBrush SteelBlue { get { return Make(0x4682B4); } }
		public static SolidColorBrush YellowGreen { get { return Make(0x9ACD32); } }
	}
}

namespace System.Windows.Media.TextFormatting { internal static class Namespace { } }
namespace System.Windows.Media.Effects { internal static class Namespace { } }
namespace System.Windows.Markup { internal static class Namespace { } }
namespace System.Windows.Input { internal static class Namespace { } }
namespace System.Windows.Threading { internal static class Namespace { } }
namespace System.Windows.Controls.Primitives { internal static class Namespace { } }

namespace System.Windows.Controls
{
	public class MenuItem { }
	public class Button { }
	public class Grid { }
	public class TextBox { }
	public class StackPanel { }
}
