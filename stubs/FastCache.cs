// Stand-in for the outside FastCache library (not served by any registry here). src/ only
// declares fields of this type and calls none of its members, so it holds none.
namespace Jitbit.Utils
{
	public class FastCache<TKey, TValue> { }
}
