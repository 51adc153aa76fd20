/*
 * Keeps a default integer and brush for drawing tools, and lists five positions text can take.
 */
#region Using declarations
using System.ComponentModel;
using System.Windows.Media;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public static class Draw
	{
		private const int defaultValue = 25;
		private static readonly Brush defaultBrush;
	}

	[TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
	public enum TextPosition
	{
		BottomLeft = 0,
		BottomRight = 1,
		Center = 2,
		TopLeft = 3,
		TopRight = 4,
	}
}
