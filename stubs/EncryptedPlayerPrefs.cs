// Stand-in for EncryptedPlayerPrefs, outside code that is not here: keeps its ints in memory, so that
// nothing but a call in this run sets the no-ads purchase (DONTSHOWADS = 1).
using System.Collections.Generic;

public static class EncryptedPlayerPrefs
{
	static Dictionary<string, int> values = new Dictionary<string, int>();

	public static int GetInt(string key)
	{
		int value;
		values.TryGetValue(key, out value);
		return value;
	}

	public static void SetInt(string key, int value)
	{
		values[key] = value;
	}
}
