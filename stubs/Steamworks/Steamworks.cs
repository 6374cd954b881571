// Stand-in for Steamworks.NET: a Steam client that is present. Achievements set and stored are kept
// in SteamAchievements.txt under persistentDataPath and logged; the persona name comes from the
// STEAM_PERSONA_NAME setting; callbacks fire when the host raises them (SteamClient.OpenOverlay).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Steamworks
{
	public struct GameOverlayActivated_t
	{
		public byte m_bActive;
	}

	public static class SteamAPI
	{
		public static bool Init() { return true; }
		public static void RunCallbacks() { SteamClient.Dispatch(); }
	}

	public sealed class Callback<T>
	{
		public delegate void DispatchDelegate(T param);
		readonly DispatchDelegate handler;
		Callback(DispatchDelegate handler) { this.handler = handler; }

		public static Callback<T> Create(DispatchDelegate func)
		{
			Callback<T> c = new Callback<T>(func);
			SteamClient.Register(typeof(T), o => c.handler((T)o));
			return c;
		}
	}

	/// <summary>Host side of the stand-in, not part of Steamworks.NET.</summary>
	public static class SteamClient
	{
		static readonly List<KeyValuePair<Type, Action<object>>> callbacks = new List<KeyValuePair<Type, Action<object>>>();
		static readonly Queue<object> raised = new Queue<object>();

		internal static void Register(Type t, Action<object> a) { callbacks.Add(new KeyValuePair<Type, Action<object>>(t, a)); }

		/// <summary>The player opens (or closes) the overlay; registered callbacks hear it on the next RunCallbacks.</summary>
		public static void OpenOverlay(bool active = true) { raised.Enqueue(new GameOverlayActivated_t { m_bActive = (byte)(active ? 1 : 0) }); }

		internal static void Dispatch()
		{
			while (raised.Count > 0)
			{
				object e = raised.Dequeue();
				foreach (KeyValuePair<Type, Action<object>> c in callbacks.ToArray())
					if (c.Key == e.GetType()) c.Value(e);
			}
		}

		public static void Reset() { callbacks.Clear(); raised.Clear(); }

		internal static string AchievementsFile { get { return Path.Combine(Application.persistentDataPath, "SteamAchievements.txt"); } }

		/// <summary>The achievements stored so far.</summary>
		public static string[] StoredAchievements()
		{
			return File.Exists(AchievementsFile) ? File.ReadAllLines(AchievementsFile) : new string[0];
		}
	}

	public static class SteamUserStats
	{
		static readonly HashSet<string> set = new HashSet<string>();

		public static bool SetAchievement(string pchName) { set.Add(pchName); return true; }

		public static bool StoreStats()
		{
			string[] stored = SteamClient.StoredAchievements();
			foreach (string a in set.Where(a => !stored.Contains(a)))
			{
				File.AppendAllLines(SteamClient.AchievementsFile, new[] { a });
				Debug.Log("Steam achievement unlocked: " + a);
			}
			set.Clear();
			return true;
		}
	}

	public static class SteamFriends
	{
		public static string GetPersonaName()
		{
			string n = Environment.GetEnvironmentVariable("STEAM_PERSONA_NAME");
			return string.IsNullOrEmpty(n) ? "Player" : n;
		}
	}
}
