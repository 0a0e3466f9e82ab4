// Replacement for the Anti-Cheat Toolkit's ObscuredPrefs: numbers kept in PlayerPrefs as plain text,
// with no encryption, so an int and a long saved under one key read back as the same number. Own code,
// written from its callers.
using System.Globalization;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }

		public static int GetInt(string key, int defaultValue = 0) { return (int)GetLong(key, defaultValue); }

		public static void SetInt(string key, int value) { SetLong(key, value); }

		public static long GetLong(string key, long defaultValue = 0)
		{
			long value;
			return long.TryParse(PlayerPrefs.GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static void SetLong(string key, long value) { PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
	}
}
