// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs: ints kept in PlayerPrefs under a hidden key and in a hidden form.
using System;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		static string Key(string key) => Convert.ToBase64String(Encoding.UTF8.GetBytes("obscured:" + key));
		public static bool HasKey(string key) => PlayerPrefs.HasKey(Key(key));
		public static int GetInt(string key) => HasKey(key) ? BitConverter.ToInt32(Convert.FromBase64String(PlayerPrefs.GetString(Key(key))), 0) ^ 0x5A5A5A5A : 0;
		public static void SetInt(string key, int value) => PlayerPrefs.SetString(Key(key), Convert.ToBase64String(BitConverter.GetBytes(value ^ 0x5A5A5A5A)));
	}
}
