/*
 * Tests pelmeRel's parts one by one. The first test runs a pelmeRel and two pelmeRelPlots over the
 * same bars, so the plots find the model through pelmeRelCommon by contextKey. The other tests
 * call the nested voting, news, trade-statistics, comparer and queue types directly, and use
 * reflection for the brush settings and the nested licensing type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using Newtonsoft.Json;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.AddOns;
using NinjaTrader.NinjaScript.Indicators;
using Xunit;

namespace NinjaScripts.Tests
{
	public class PelmeRelTests
	{
		[Fact]
		public void PlotsReadPelmeRelsBarsThroughTheRegistry()
		{
			Bars bars = new Bars();
			// The plots instance joins the model by sharing its contextKey; the unjoined one names
			// a key that no model registers.
			var model = new pelmeRel { contextKey = "plots-test" };
			var plots = new pelmeRelPlots { contextKey = "plots-test", PlotType = obtadorPBPlotType.totalVolume, MALen = 3 };
			var unjoined = new pelmeRelPlots { contextKey = "no-such-key" };
			model.Start(bars);
			plots.Start(bars);
			unjoined.Start(bars);
			foreach (double volume in new[] { 100.0, 200, 300 })
			{
				bars.Add(new DateTime(2026, 1, 5, 9, 30, 0).AddMinutes(bars.Count), 10, 11, 9, 10.5, volume);
				model.Update();
				plots.Update();
				unjoined.Update();
			}
			// Volumes 100, 200, 300; EMA(3) echoes its first two inputs, then 300 × 0.5 + 200 × 0.5.
			Assert.Equal(new[] { 300.0, 250.0 }, plots.Values.Select(v => v[0]));
			// Index 1 is one bar back: the second bar's volume, 200.
			Assert.Equal(200, plots.obtadorPBPlotValue[1]);
			// From the third bar, barsAgo 2 is the first bar's close; barsAgo 3 reaches before the
			// first bar and gives NaN.
			Assert.Equal(10.5, model.GetValue(obtadorPBPlotType.close, 2));
			Assert.True(double.IsNaN(model.GetValue(obtadorPBPlotType.close, 3)));
			// With no model under its key, the plot value stays 0.
			Assert.Equal(0, unjoined.obtadorPBPlotValue[0]);

			model.Terminate();
			// Terminate takes the model out of the registry, so its key no longer finds an
			// accessor.
			Assert.Null(pelmeRelCommon.GetAccessor("plots-test"));
		}

		/// <summary>
		/// The keys act as distances to each neighbour, and the text before ':' in each record is
		/// its direction label.
		/// </summary>
		static readonly List<KeyValuePair<float, string>> Neighbours = new List<KeyValuePair<float, string>>
		{
			new KeyValuePair<float, string>(0.5f, "up:a"),
			new KeyValuePair<float, string>(1f, "down:b"),
			new KeyValuePair<float, string>(2f, "down:c"),
		};

		static string Label(string record) { return record.Split(':')[0]; }

		[Fact]
		public void VotingMethodsWeighTheSameNeighboursTheirOwnWay()
		{
			// Majority: down 2 against up 1; winners by key, largest first.
			var majority = new pelmeRel.MajorityVoting<string>().ComputeVote(Neighbours, Label);
			Assert.Equal("down", majority.Direction);
			Assert.Equal(new[] { ("down:c", 2f), ("down:b", 1f) }, majority.Winners);

			// Borda sums the keys: up 0.5, down 3.
			Assert.Equal("down", new pelmeRel.BordaCountVoting<string>().ComputeVote(Neighbours, Label).Direction);

			// Gaussian, sigma 1: up e^-0.125 ≈ 0.88, down e^-0.5 + e^-2 ≈ 0.74.
			var gaussian = new pelmeRel.GaussianWeightedVoting<string>().ComputeVote(Neighbours, Label);
			Assert.Equal("up", gaussian.Direction);
			Assert.Equal(2f, gaussian.Winners.Single().Confidence, 4);

			// Weighted, 1/d: up 2, down 1 + 0.5.
			var weighted = new pelmeRel.WeightedVoting<string>(0f).ComputeVote(Neighbours, Label);
			Assert.Equal("up", weighted.Direction);
			Assert.Equal(new[] { ("up:a", 2f) }, weighted.Winners);
			// Without the up neighbour, down wins, and its winners are listed nearest first with
			// weights 1/1 and 1/2.
			var nearestDown = new pelmeRel.WeightedVoting<string>(0f).ComputeVote(Neighbours.Skip(1).ToList(), Label);
			Assert.Equal(new[] { ("down:b", 1f), ("down:c", 0.5f) }, nearestDown.Winners);
		}

		[Fact]
		public void VotingOnNoNeighboursThrows()
		{
			var empty = new List<KeyValuePair<float, string>>();
			// Each method throws on an empty neighbour list instead of returning a vote.
			Assert.Throws<InvalidOperationException>(() => new pelmeRel.MajorityVoting<string>().ComputeVote(empty, Label));
			Assert.Throws<InvalidOperationException>(() => new pelmeRel.BordaCountVoting<string>().ComputeVote(empty, Label));
			Assert.Throws<InvalidOperationException>(() => new pelmeRel.GaussianWeightedVoting<string>().ComputeVote(empty, Label));
			Assert.Throws<InvalidOperationException>(() => new pelmeRel.WeightedVoting<string>().ComputeVote(empty, Label));
		}

		[Fact]
		public void NewsDatesParseFromTheirJsonStrings()
		{
			// The second event has a date and time that cannot be parsed, a null impact and no
			// datetime_utc.
			var data = JsonConvert.DeserializeObject<pelmeRel.FinancialNewsData>(
				"{\"server_date\":\"2026-12-24\",\"server_time_utc\":\"14:30:00\",\"count\":2,\"events\":[" +
				"{\"date\":\"2026-12-24\",\"time\":\"13:30\",\"name\":\"CPI\",\"impact\":\"HIGH\",\"datetime_utc\":\"2026-12-24T13:30:00Z\"}," +
				"{\"date\":\"24th\",\"time\":\"soon\",\"name\":\"Speech\",\"impact\":null}]}");

			var cpi = data.events[0];
			// datetime_utc keeps its Z as DateTimeKind.Utc, and EventTimeLocal converts back to
			// the same instant.
			Assert.Equal(new DateTime(2026, 12, 24, 13, 30, 0, DateTimeKind.Utc), cpi.EventTimeUtc);
			Assert.Equal(DateTimeKind.Utc, cpi.EventTimeUtc.Kind);
			Assert.Equal(new DateTime(2026, 12, 24, 13, 30, 0), cpi.EventTimeLocal.ToUniversalTime());
			Assert.True(cpi.IsHighImpact);
			// server_date and server_time_utc are joined into one time whose kind is left
			// Unspecified.
			Assert.Equal(new DateTime(2026, 12, 24, 14, 30, 0), data.ServerTimeUtc);
			Assert.Equal(DateTimeKind.Unspecified, data.ServerTimeUtc.Kind);

			var speech = data.events[1];
			Assert.False(speech.IsHighImpact);
			// DisplayString throws on the date that cannot be parsed, and EventTimeLocal throws
			// because datetime_utc is missing.
			Assert.Throws<FormatException>(() => speech.DisplayString);
			Assert.Throws<ArgumentNullException>(() => speech.EventTimeLocal);
		}

		static pelmeRel.ProcessedTrade Trade(double pnl, bool win, int bars, double mfe)
		{
			return new pelmeRel.ProcessedTrade { PnL = pnl, IsWin = win, DurationPrimaryBars = bars, MFE = mfe };
		}

		[Fact]
		public void WinLossStatisticsComeFromCompletedTrades()
		{
			var tracker = new pelmeRel.DAWinLossTracker(new Dictionary<int, pelmeRel.BarObject>(), null, null);
			tracker.BreakEvenPoints = 12;
			tracker.completedTrades.AddRange(new[] { Trade(300, true, 4, 320), Trade(-150, false, 2, 10), Trade(0, false, 6, 30), Trade(50, true, 8, 60) });

			// Worked: wins are 300 and 50; losses are −150 and 0, the 0 also counting as a
			// breakeven; win rate 2/4, or 3/4 with the breakeven; profit 200; factor 350/150;
			// saved losses 12 × 1 breakeven; duration (4+2+6+8)/4 = 5; MFE (320+10+30+60)/4 = 105.
			Assert.Equal(4, tracker.TradeCount);
			Assert.Equal(2, tracker.Wins);
			Assert.Equal(2, tracker.Losses);
			Assert.Equal(1, tracker.Breakevens);
			Assert.Equal(0.5, tracker.WinRate);
			Assert.Equal(0.75, tracker.WinRateIncludingBreakeven);
			Assert.Equal(200, tracker.TotalProfit);
			Assert.Equal(350 / 150.0, tracker.ProfitFactor, 10);
			Assert.Equal(1, tracker.BreakevenConversionRate);
			Assert.Equal(12, tracker.TotalSavedLosses);
			Assert.Equal(5, tracker.AvgDuration);
			Assert.Equal(105, tracker.AvgMFE);
		}

		[Fact]
		public void WinLossStatisticsWithoutCompletedTradesAreZero()
		{
			var tracker = new pelmeRel.DAWinLossTracker(new Dictionary<int, pelmeRel.BarObject>(), null, null);
			// With no trades every ratio is 0 rather than a division by zero.
			Assert.Equal(0, tracker.WinRate);
			Assert.Equal(0, tracker.WinRateIncludingBreakeven);
			Assert.Equal(0, tracker.ProfitFactor);
			Assert.Equal(0, tracker.BreakevenConversionRate);
			Assert.Equal(0, tracker.AvgDuration);
			Assert.Equal(0, tracker.AvgEfficiency);

			tracker.completedTrades.Add(Trade(25, true, 1, 25));
			// One win and no losses gives an infinite profit factor.
			Assert.Equal(double.PositiveInfinity, tracker.ProfitFactor);
		}

		[Fact]
		public void EveryBrushSettingRoundTripsThroughItsStringTwin()
		{
			var saved = new pelmeRel();
			var loaded = new pelmeRel();
			// Each property ending in BrushSerialize is paired with the brush property named the
			// same without "Serialize"; at least eight pairs are expected.
			var twins = typeof(pelmeRel).GetProperties().Where(p => p.Name.EndsWith("BrushSerialize")).ToList();
			Assert.True(twins.Count >= 8);
			byte shade = 1;
			foreach (PropertyInfo twin in twins)
			{
				PropertyInfo brush = typeof(pelmeRel).GetProperty(twin.Name.Substring(0, twin.Name.Length - "Serialize".Length));
				// Each pair gets its own red value, so text copied to the wrong brush would fail,
				// and the text is carried from one instance to another.
				brush.SetValue(saved, new SolidColorBrush(Color.FromArgb(255, shade, 2, 3)));
				twin.SetValue(loaded, twin.GetValue(saved));
				Assert.Equal(Color.FromArgb(255, shade++, 2, 3), ((SolidColorBrush)brush.GetValue(loaded)).Color);
			}
		}

		[Fact]
		public void TheLicenceStaysRefused()
		{
			// The nested licensing type is not public, so it is reached and built through
			// reflection; a new instance starts refused, with status "pending" and a non-empty
			// machineID.
			Type licensing = typeof(pelmeRel).GetNestedType("licensing", BindingFlags.NonPublic);
			object licence = Activator.CreateInstance(licensing, true);
			Assert.False((bool)licensing.GetField("prodEn").GetValue(licence));
			Assert.Equal("pending", licensing.GetField("status").GetValue(licence));
			Assert.NotEqual("", licensing.GetField("machineID", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(licence));
		}

		[Fact]
		public void KeyComparerSortsNullsFirstThenByKey()
		{
			// Null items sort before all others, and the rest sort by the key the selector gives,
			// here the length.
			var items = new List<string> { "ccc", null, "a", "bb" };
			items.Sort(new pelmeRel.KeyComparer<string, int>(s => s.Length));
			Assert.Equal(new[] { null, "a", "bb", "ccc" }, items);
		}

		[Fact]
		public void FixedLengthQueueEnumeratesTheNewestValuesOldestFirst()
		{
			// With capacity 3, after adding 1 to 5 only 3, 4 and 5 remain, enumerated oldest
			// first.
			var queue = new pelmeRel.FixedLengthQueueDouble(3);
			foreach (double value in new[] { 1.0, 2, 3, 4, 5 })
				queue.Add(value);
			Assert.Equal(new[] { 3.0, 4, 5 }, queue);
		}
	}
}
