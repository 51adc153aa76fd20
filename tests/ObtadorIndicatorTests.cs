/*
 * Checks the obtador and built-in indicators against values worked out by hand, feeding bars
 * through HostRun and reading each bar's plots. Each test traces its numbers in a comment or in
 * the expected values, so a changed formula shows up as a wrong row. The VFI tests also read the
 * static obtadorIndicatorScoring tables that the indicator fills, and the last test drives the
 * averaging helpers directly.
 */
using NinjaTrader.NinjaScript.AddOns;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;
using static NinjaTrader.NinjaScript.AddOns.obtadorCommonCode.Averages;

namespace NinjaScripts.Tests
{
	public class ObtadorIndicatorTests
	{
		/// <summary>
		/// Requires equal lengths, then matches each value to four decimal places.
		/// </summary>
		private static void Near(double[] expected, double[] actual)
		{
			Assert.Equal(expected.Length, actual.Length);
			for (int i = 0; i < expected.Length; i++)
				Assert.Equal(expected[i], actual[i], 4);
		}

		[Fact]
		public void AtrFastAveragesTheTrueRangeAsItRuns()
		{
			var values = HostRun.Over(new obtadorATRfast { Period = 2 },
				(10, 11, 9, 10, 1), (10, 14, 10, 13, 1), (13, 13, 12, 12, 1)).First();
			// Bar 0: range 2; bar 1: true range 4 → (2 + 4) / 2 = 3; bar 2: (3 + 1) / 2 = 2.
			Near(new[] { 2.0, 3.0, 2.0 }, values);
		}

		[Fact]
		public void GmaIsTheGeometricMeanOfTheWindow()
		{
			// Window of two: sqrt(1 × 4) = 2 and sqrt(4 × 16) = 8, while the first bar gives its
			// own close.
			Near(new[] { 1.0, 2.0, 8.0 }, HostRun.Closes(new GMA { Period = 2 }, 1, 4, 16).First());
		}

		[Fact]
		public void VmaMovesOnlyAsFastAsTheMovesAgree()
		{
			// Alpha 0.5 scaled by |CMO(2)| / 100: 0, 0, 1, 0, 1/3.
			Near(new[] { 10, 10, 11, 11, 11 + (13 - 11) / 6.0 },
				HostRun.Closes(new VMA { Period = 3, VolatilityPeriod = 2 }, 10, 11, 12, 11, 13).First());
		}

		[Fact]
		public void HmaFollowsALinearInputWithoutLag()
		{
			// The first four bars read 0; from then on the plot equals the close.
			Near(new[] { 0, 0, 0, 0, 5.0, 6.0 }, HostRun.Closes(new HMA { Period = 4 }, 1, 2, 3, 4, 5, 6).First());
		}

		[Fact]
		public void CciDividesTheGapFromTheMeanByMeanDeviation()
		{
			// Typical prices 1, 2, 6: mean 3, mean deviation 2 → 3 / 0.03 = 100.
			Near(new[] { 0, 0, 100.0 }, HostRun.Closes(new CCI { Period = 3 }, 1, 2, 6).First());
		}

		[Fact]
		public void BollingerBandsSitNumStdDevAroundTheMiddle()
		{
			var rows = HostRun.Closes(new Bollinger { Period = 3, NumStdDev = 2 }, 1, 1, 2, 3);
			// The last window is 1, 2, 3: mean 2 and population deviation sqrt(2/3) ≈ 0.81650, so
			// the upper and lower plots sit 1.633 away.
			Near(new[] { 2, 2 + 2 * 0.81650, 2 - 2 * 0.81650 }, rows[3]);
		}

		[Fact]
		public void RsiUsesWilderAveragesAndItsAverageOverSmooth()
		{
			var rows = HostRun.Closes(new RSI { Period = 2, Smooth = 2 }, 10, 12, 11, 13);
			// Bar 2: gains 2, 0 and losses 0, 1 → 1 / 0.5 → 66.67; bar 3: 1.5 / 0.25 → 85.71.
			Near(new[] { 200 / 3.0, (50 + 200 / 3.0) / 2 }, rows[2]);
			Near(new[] { 600 / 7.0, (200 / 3.0 + 600 / 7.0) / 2 }, rows[3]);
		}

		[Fact]
		public void VfiComputesTheVolumeFlowAndFillsItsRegistryCell()
		{
			var vfi = new obtadorVFI { VFIPeriod = 2, SignalLength = 2, Smooth = false, shared_indicator_id = 7, shared_instrument_id = 3, algo_prettyname = "VFI test" };
			var rows = HostRun.Over(vfi, (10, 10, 10, 10, 100), (11, 11, 11, 11, 200), (12, 12, 12, 12, 300), (11, 11, 11, 11, 400), (13, 13, 13, 13, 500));
			// Capped signed volumes 0, 0, 300, −400, 500 summed over 2 bars, over the prior volume
			// average 150, 250, 350; the signal is their EMA(2).
			Near(new[] { 0, 0, 2, -0.4, 100 / 350.0 }, rows.First());
			Near(new[] { 4 / 3.0, 4 / 3.0 + 2 / 3.0 * (-0.4 - 4 / 3.0) }, new[] { rows[2][1], rows[3][1] });

			// Cell [7, 3] is picked by shared_indicator_id and shared_instrument_id and holds the
			// newest VFI value.
			Assert.Equal(100 / 350.0, obtadorIndicatorScoring.shared_value[7, 3], 6);
			Assert.Equal("VFI test", obtadorIndicatorScoring.shared_iname[7, 3]);
			Assert.Equal(1, obtadorIndicatorScoring.shared_iScore[7, 3]);
			Assert.Equal(4, obtadorIndicatorScoring.Algos["7_3"].currentBar);
		}

		[Fact]
		public void VfiIdsOutsideTheRegistryThrow()
		{
			var vfi = new obtadorVFI { shared_indicator_id = 0, shared_instrument_id = 10 };
			// An instrument id of 10 falls outside the tables, so Start itself throws.
			Assert.Throws<System.IndexOutOfRangeException>(() => vfi.Start(new NinjaTrader.Data.Bars()));
		}

		[Fact]
		public void AveragingHelpersSeedWithTheFirstInput()
		{
			var sma = new Sma(3);
			sma.Update(3);
			// The window is seeded with the first input, so it holds 3, 3, 6 → 4, and Value lists
			// the newest result first.
			Assert.Equal(4, sma.Update(6), 10);
			Assert.Equal(new[] { 4.0, 3.0 }, sma.Value);

			var ema = new Ema(2);
			ema.Update(0);
			// EMA(2) uses alpha 2/3: 0 + 2/3 × (3 − 0) = 2.
			Assert.Equal(2, ema.Update(3), 10);

			var kalman = new KalmanFilter(1, 1);
			kalman.Update(0);
			Assert.Equal(8 / 3.0, kalman.Update(4), 10);
			Assert.Equal(new[] { 8 / 3.0, 0 }, kalman.Value);
		}
	}
}
