// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms (Unity engine): the sign-in
// service. It always refuses, so nobody is signed in and no leaderboard is shown.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private class RefusedUser : ILocalUser
        {
            public bool authenticated
            {
                get { return false; }
            }

            public void Authenticate(Action<bool> callback)
            {
                callback(false);
            }
        }

        private static readonly ILocalUser user = new RefusedUser();

        /// <summary>How many times a leaderboard was asked to show; always 0 here.</summary>
        public static int leaderboardsShown { get; private set; }

        public static ILocalUser localUser
        {
            get { return user; }
        }

        public static void ShowLeaderboardUI()
        {
            leaderboardsShown++;
        }
    }
}
