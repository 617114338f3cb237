// Stand-in for the Facebook sign-in SDK (not Facebook's code): there is no Facebook service here,
// so a login always succeeds with a local test profile.
using System;

namespace Facebook.Unity
{
    public static class FB
    {
        public const string TestUserName = "Test Player";

        public static void LogIn(Action<bool, string> onResult)
        {
            onResult(true, TestUserName);
        }
    }
}
