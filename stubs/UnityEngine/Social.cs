// Stand-in for Unity's Social API and its Game Center platform (a sign-in service, not rebuilt):
// a local platform where sign-in succeeds, progress is kept per achievement id, and the
// achievements screen is a list on standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IAchievement
    {
        string id { get; }
        double percentCompleted { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void LoadAchievements(Action<IAchievement[]> callback);
        void ShowAchievementsUI();
    }

    public class LocalPlatform : ISocialPlatform
    {
        class User : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                // The callback runs at once, inside the Authenticate call, as it does for
                // ReportProgress, whereas Game Center answers later and asynchronously.
                callback(true);
            }
        }

        class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
        }

        readonly ILocalUser user = new User();
        readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public ILocalUser localUser { get { return user; } }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            this.progress[achievementID] = progress;
            callback(true);
        }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(progress.Select(p => (IAchievement)new Achievement { id = p.Key, percentCompleted = p.Value }).ToArray());
        }

        public void ShowAchievementsUI()
        {
            foreach (var p in progress) Console.WriteLine("achievement " + p.Key + " " + p.Value + "%");
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active = new LocalPlatform();

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }

        public static void LoadAchievements(Action<IAchievement[]> callback) { Active.LoadAchievements(callback); }

        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
    }
}
