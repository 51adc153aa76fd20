// Does the host's part: reads bars from a CSV file, creates the indicators named on the command
// line with their parameters, runs them over the bars and prints each bar's plot values.
//   dotnet run --project example -- [--bars file.csv] Name Param=Value ... [+ Name Param=Value ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators;

static class Program
{
	static int Main(string[] args)
	{
		// Without --bars, the file is read from beside the built program.
		string barsFile = Path.Combine(AppContext.BaseDirectory, "bars.csv");
		List<string> words = args.ToList();
		// Only the first --bars is taken out, together with the word after it; a --bars given as
		// the last word makes words[barsAt + 1] throw.
		int barsAt = words.IndexOf("--bars");
		if (barsAt >= 0)
		{
			barsFile = words[barsAt + 1];
			words.RemoveRange(barsAt, 2);
		}
		if (words.Count == 0)
		{
			Console.Error.WriteLine("usage: [--bars file.csv] Name Param=Value ... [+ Name Param=Value ...]");
			return 1;
		}

		Bars bars = new Bars();
		List<Indicator> indicators = new List<Indicator>();
		// Each part between "+" words is one indicator: its type name first, then its settings.
		foreach (List<string> spec in Split(words))
		{
			Indicator indicator = Create(spec[0]);
			foreach (string setting in spec.Skip(1))
				Set(indicator, setting);
			// Start runs while bars is still empty, so each indicator reaches Historical before
			// the first bar, and every bar after that reaches it through Update.
			indicator.Start(bars);
			indicators.Add(indicator);
		}

		Console.WriteLine("time\t" + string.Join("\t", indicators.SelectMany(i => i.Plots.Select(p => i.GetType().Name + "." + p.Name))));
		// The first row is skipped as a header and blank rows are dropped; the columns are read as
		// time, open, high, low, close, volume.
		foreach (string line in File.ReadLines(barsFile).Skip(1).Where(l => l.Trim().Length > 0))
		{
			string[] f = line.Split(',');
			bars.Add(DateTime.Parse(f[0], CultureInfo.InvariantCulture), Num(f[1]), Num(f[2]), Num(f[3]), Num(f[4]), Num(f[5]));
			foreach (Indicator indicator in indicators)
				indicator.Update();
			// v[0] is each plot's value on the bar just added, printed with up to four decimals:
			// 2.5 stays 2.5 and 1/3 prints as 0.3333.
			IEnumerable<string> values = indicators.SelectMany(i => i.Values.Select(v => v[0].ToString("0.####", CultureInfo.InvariantCulture)));
			Console.WriteLine(f[0] + "\t" + string.Join("\t", values));
		}
		foreach (Indicator indicator in indicators)
			indicator.Terminate();
		return 0;
	}

	/// <summary>
	/// "A P=1 + B" gives [A, P=1] and [B]; a leading or trailing "+" gives an empty part, on which
	/// Main's spec[0] throws.
	/// </summary>
	static IEnumerable<List<string>> Split(List<string> words)
	{
		List<string> spec = new List<string>();
		foreach (string word in words)
		{
			if (word == "+") { yield return spec; spec = new List<string>(); }
			else spec.Add(word);
		}
		yield return spec;
	}

	static Indicator Create(string name)
	{
		// Only the assembly holding Indicator is searched, by exact simple name, and the first
		// concrete match wins.
		Type type = typeof(Indicator).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Indicator).IsAssignableFrom(t) && !t.IsAbstract);
		if (type == null)
			throw new ArgumentException("no indicator named " + name);
		return (Indicator)Activator.CreateInstance(type);
	}

	static void Set(Indicator indicator, string setting)
	{
		// Splitting at the first '=' keeps any later ones in the value, so "Name=a=b" sets Name to
		// "a=b"; a setting with no '=' throws.
		string[] pair = setting.Split('=', 2);
		PropertyInfo property = indicator.GetType().GetProperty(pair[0]);
		if (property == null || pair.Length < 2)
			throw new ArgumentException(indicator.GetType().Name + " has no setting " + setting);
		// Enum values match their names case-insensitively; other types go through
		// Convert.ChangeType with the invariant culture, so decimals use '.'.
		object value = property.PropertyType.IsEnum
			? Enum.Parse(property.PropertyType, pair[1], true)
			: Convert.ChangeType(pair[1], property.PropertyType, CultureInfo.InvariantCulture);
		property.SetValue(indicator, value);
	}

	static double Num(string text) { return double.Parse(text, CultureInfo.InvariantCulture); }
}
