// Stand-in for the hidden string table that the library reads its map keys from. It decodes
// nothing and holds no plain text: each slot's key is only the slot's number as text, so that
// callers and tests write their map entries under the same StringLookup.Get(n) keys.
using System.Globalization;

namespace Strings
{
	public static class StringLookup
	{
		public static string Get(int index)
		{
			return index.ToString(CultureInfo.InvariantCulture);
		}
	}
}
