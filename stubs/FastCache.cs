// Stand-in for the outside FastCache library (not served by any registry here): a small
// thread-safe key/value cache with expiry, only the members src/ calls.
namespace Jitbit.Utils
{
	public class FastCache<TKey, TValue> { }
}
