/*
 * These xUnit tests run fixed price sequences through the standard indicators using HostRun and
 * check the results against values worked out by hand. Closes feeds single prices and Over feeds
 * five-value bar tuples. The last test reuses one Bars object so that repeated Update calls see
 * the same bar being rewritten.
 */
using System.Linq;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace NinjaScripts.Tests
{
	public class StandardIndicatorTests
	{
		/// <summary>
		/// Checks that the lengths match, then compares each value to four decimal places, so
		/// results such as 14 / 6.0 need no exact binary match.
		/// </summary>
		private static void Near(double[] expected, double[] actual)
		{
			Assert.Equal(expected.Length, actual.Length);
			for (int i = 0; i < expected.Length; i++)
				Assert.Equal(expected[i], actual[i], 4);
		}

		[Fact]
		public void SmaAveragesTheWindowAndIsZeroDuringWarmUp()
		{
			// Bar 2 averages 1, 2 and 3 to give 2, and bar 3 averages 2, 3 and 4 to give 3.
			Near(new[] { 0, 0, 2.0, 3.0 }, HostRun.Closes(new SMA { Period = 3 }, 1, 2, 3, 4).First());
		}

		[Fact]
		public void WmaWeightsNewerInputsMore()
		{
			// Weights 1, 2 and 3 sum to 6, so bar 2 is (1 + 4 + 9) / 6 and bar 3 is (2 + 6 + 12) /
			// 6.
			Near(new[] { 0, 0, 14 / 6.0, 20 / 6.0 }, HostRun.Closes(new WMA { Period = 3 }, 1, 2, 3, 4).First());
		}

		[Fact]
		public void EmaEchoesInputUntilFullThenSmooths()
		{
			// K = 2 / (1 + 3) = 0.5; bar 2 blends 3 with the echoed 2.
			Near(new[] { 1, 2, 2.5, 3.25 }, HostRun.Closes(new EMA { Period = 3 }, 1, 2, 3, 4).First());
		}

		[Fact]
		public void SumStartsAtBarPeriod()
		{
			Near(new[] { 0, 0, 5.0, 7.0 }, HostRun.Closes(new SUM { Period = 2 }, 1, 2, 3, 4).First());
		}

		[Fact]
		public void MaxDropsAnOldMaximumOnceItLeavesTheWindow()
		{
			// At bar 3 the window is 1, 2, 3, so the leading 9 no longer counts.
			Near(new[] { 0, 0, 0, 3.0, 4.0 }, HostRun.Closes(new MAX { Period = 3 }, 9, 1, 2, 3, 4).First());
		}

		[Fact]
		public void MinDropsAnOldMinimumOnceItLeavesTheWindow()
		{
			Near(new[] { 0, 0, 0, 7.0, 6.0 }, HostRun.Closes(new MIN { Period = 3 }, 0, 9, 8, 7, 6).First());
		}

		[Fact]
		public void DonchianChannelPlotsHighestHighLowestLowAndMean()
		{
			var rows = HostRun.Over(new DonchianChannel { Period = 2 },
				(9, 10, 8, 9, 1), (10, 12, 9, 10, 1), (10, 11, 7, 8, 1), (8, 13, 10, 12, 1));
			// Upper, Mean, Lower in plot order.
			Near(new[] { 12, 9.5, 7 }, rows[2]);
			// Bar 3 takes highs 11 and 13 and lows 7 and 10, which gives 13, 7 and a mean of 10.
			Near(new[] { 13, 10.0, 7 }, rows[3]);
			Near(new double[] { 0, 0, 0 }, rows[1]);
		}

		[Fact]
		public void CmoComparesUpAndDownMovesOverThePeriod()
		{
			// Warm-up bars count as no movement; bar 4 sums up 2 and down 1: 100 × 1 / 3.
			Near(new[] { 0, 0, 100, 0, 100 / 3.0 }, HostRun.Closes(new CMO { Period = 2 }, 10, 11, 12, 11, 13).First());
			// A window with no move gives 0, not 0 / 0.
			Near(new double[] { 0, 0, 0, 0 }, HostRun.Closes(new CMO { Period = 2 }, 10, 10, 10, 10).First());
		}

		[Fact]
		public void PpoGivesThePercentGapOfTheAveragesAndItsSmoothedLine()
		{
			var rows = HostRun.Closes(new PPO { Fast = 1, Slow = 2, Smooth = 2 }, 100, 100, 103);
			// Fast EMA(1) = 103, slow EMA(2) = 103·2/3 + 100/3 = 102.
			double ppo = (103 - 102) / 102.0 * 100;
			// The smoothing EMA(2) has K = 2/3 and blends with the prior 0, so the signal line is
			// two thirds of the PPO.
			Near(new[] { ppo, ppo * 2 / 3 }, rows[2]);
			Near(new double[] { 0, 0 }, rows[1]);
		}

		[Fact]
		public void StdDevIsThePopulationDeviationOfTheWindow()
		{
			// Window 1, 2, 3 has mean 2 and variance 2/3, and its square root is 0.8165.
			Near(new[] { 0, 0, 0, 0.8165 }, HostRun.Closes(new StdDev { Period = 3 }, 1, 1, 2, 3).First());
		}

		[Fact]
		public void AdxSeedsFromBarOneThenSmooths()
		{
			var values = HostRun.Over(new ADX { Period = 14 },
				(102, 103, 101, 102, 1), (102, 105, 101, 103, 1), (103, 105, 101, 103, 1)).First();
			// Bar 1: true range 4, high move 2 → one-sided ratio 1, seeded as 100 / 14.
			Near(new[] { 0, 100 / 14.0, (14 * (100 / 14.0) + 100) / 15 }, values);
		}

		[Fact]
		public void RepeatedCallsOnTheSameBarFollowTheLatestInput()
		{
			Bars bars = new Bars();
			SMA sma = new SMA { Period = 2 };
			MAX max = new MAX { Period = 2 };
			HostRun.Over(sma, bars, (1, 1, 1, 1, 1), (2, 2, 2, 2, 1), (3, 3, 3, 3, 1));
			// MAX is attached to bars that already exist, so a single Update computes only the
			// current bar.
			max.Start(bars);
			max.Update();
			Assert.Equal(2.5, sma[0]);
			Assert.Equal(3, max[0]);

			// UpdateLast rewrites the last bar without adding one, so SMA gives (2 + 5) / 2 = 3.5.
			bars.UpdateLast(5, 1);
			sma.Update();
			Assert.Equal(3.5, sma[0]);
			bars.UpdateLast(7, 1);
			sma.Update();
			max.Update();
			Assert.Equal(4.5, sma[0]);
			Assert.Equal(7, max[0]);

			// A later, lower price on the same bar falls back to the maximum fixed on its first call.
			bars.UpdateLast(1, 1);
			max.Update();
			Assert.Equal(2, max[0]);
		}
	}
}
