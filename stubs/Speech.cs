// Stand-in for System.Speech's synthesizer, which is not supported on this machine: speech is a
// device here, so spoken text goes nowhere. Only the members src/ calls.
using System;

namespace System.Speech.Synthesis
{
	public class SpeechSynthesizer : IDisposable
	{
		public void Dispose() { }
	}
}
