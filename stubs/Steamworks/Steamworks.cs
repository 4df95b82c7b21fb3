// Stand-in for Steamworks.NET (the Steam sign-in and achievement service), which is not rebuilt here.
// Own code, written from how the game's AchievementsSystem calls it: an offline user-stats service that
// keeps achievements and stats in memory and answers requests at once through the registered callbacks.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public enum EResult
    {
        k_EResultOK = 1,
        k_EResultFail = 2,
    }

    /// <summary>A Steam application id.</summary>
    public struct AppId_t
    {
        public uint m_AppId;
        public AppId_t(uint value) { m_AppId = value; }
        public static explicit operator AppId_t(uint value) { return new AppId_t(value); }
        public static explicit operator uint(AppId_t id) { return id.m_AppId; }
        public override string ToString() { return m_AppId.ToString(); }
    }

    /// <summary>A game id; for an application it is the application id.</summary>
    public struct CGameID
    {
        public ulong m_GameID;
        public CGameID(ulong id) { m_GameID = id; }
        public CGameID(AppId_t app) { m_GameID = app.m_AppId & 0xFFFFFFu; }
        public static explicit operator ulong(CGameID id) { return id.m_GameID; }
        public static explicit operator CGameID(ulong id) { return new CGameID(id); }
        public override string ToString() { return m_GameID.ToString(); }
    }

    /// <summary>Answer to SteamUserStats.RequestCurrentStats.</summary>
    public struct UserStatsReceived_t
    {
        public ulong m_nGameID;
        public EResult m_eResult;
    }

    /// <summary>Answer to SteamUserStats.StoreStats.</summary>
    public struct UserStatsStored_t
    {
        public ulong m_nGameID;
        public EResult m_eResult;
    }

    /// <summary>Raised by SteamUserStats.StoreStats for each achievement unlocked since the last store.</summary>
    public struct UserAchievementStored_t
    {
        public ulong m_nGameID;
        public string m_rgchAchievementName;
    }

    /// <summary>A registered handler of the service's answers of type T.</summary>
    public sealed class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        static readonly List<Callback<T>> registered = new List<Callback<T>>();
        DispatchDelegate handler;

        public Callback(DispatchDelegate func) { Register(func); }
        public static Callback<T> Create(DispatchDelegate func) { return new Callback<T>(func); }

        public void Register(DispatchDelegate func)
        {
            handler = func;
            if (!registered.Contains(this)) registered.Add(this);
        }
        public void Unregister() { registered.Remove(this); }
        internal static void UnregisterAll() { registered.Clear(); }
        public void Dispose() { Unregister(); }

        /// <summary>Calls every registered handler; a handler whose Unity object has been destroyed is dropped.</summary>
        internal static void Raise(T value)
        {
            foreach (Callback<T> c in registered.ToArray())
            {
                UnityEngine.Object owner = c.handler == null ? null : c.handler.Target as UnityEngine.Object;
                if ((object)owner != null && owner == null) { registered.Remove(c); continue; }
                if (c.handler != null) c.handler(value);
            }
        }
    }

    public static class SteamUtils
    {
        /// <summary>Steam's public sample application id; the stand-in service answers for it.</summary>
        const uint AppId = 480;
        public static AppId_t GetAppID() { return new AppId_t(AppId); }
    }

    /// <summary>The user's achievements and stats, kept in memory for the run of the program.</summary>
    public static class SteamUserStats
    {
        static readonly Dictionary<string, bool> achievements = new Dictionary<string, bool>();
        static readonly Dictionary<string, int> intStats = new Dictionary<string, int>();
        static readonly Dictionary<string, float> floatStats = new Dictionary<string, float>();
        static readonly List<string> unlockedSinceStore = new List<string>();

        static ulong GameId { get { return (ulong)new CGameID(SteamUtils.GetAppID()); } }

        /// <summary>Forgets every achievement, stat and registered callback (a fresh Steam account, for tests).</summary>
        public static void Reset()
        {
            achievements.Clear(); intStats.Clear(); floatStats.Clear(); unlockedSinceStore.Clear();
            Callback<UserStatsReceived_t>.UnregisterAll();
            Callback<UserStatsStored_t>.UnregisterAll();
            Callback<UserAchievementStored_t>.UnregisterAll();
        }

        public static bool RequestCurrentStats()
        {
            Callback<UserStatsReceived_t>.Raise(new UserStatsReceived_t { m_nGameID = GameId, m_eResult = EResult.k_EResultOK });
            return true;
        }

        public static bool GetAchievement(string name, out bool achieved)
        {
            achieved = name != null && achievements.TryGetValue(name, out bool a) && a;
            return name != null;
        }
        public static bool SetAchievement(string name)
        {
            if (name == null) return false;
            if (!(achievements.TryGetValue(name, out bool a) && a) && !unlockedSinceStore.Contains(name)) unlockedSinceStore.Add(name);
            achievements[name] = true;
            return true;
        }
        public static bool ClearAchievement(string name)
        {
            if (name == null) return false;
            achievements[name] = false;
            unlockedSinceStore.Remove(name);
            return true;
        }

        public static bool GetStat(string name, out int value) { intStats.TryGetValue(name, out value); return true; }
        public static bool GetStat(string name, out float value) { floatStats.TryGetValue(name, out value); return true; }
        public static bool SetStat(string name, int value) { intStats[name] = value; return true; }
        public static bool SetStat(string name, float value) { floatStats[name] = value; return true; }

        /// <summary>"Uploads" the stats: raises UserAchievementStored_t for each newly unlocked achievement, then UserStatsStored_t.</summary>
        public static bool StoreStats()
        {
            string[] nowe = unlockedSinceStore.ToArray();
            unlockedSinceStore.Clear();
            foreach (string n in nowe)
                Callback<UserAchievementStored_t>.Raise(new UserAchievementStored_t { m_nGameID = GameId, m_rgchAchievementName = n });
            Callback<UserStatsStored_t>.Raise(new UserStatsStored_t { m_nGameID = GameId, m_eResult = EResult.k_EResultOK });
            return true;
        }
    }
}
