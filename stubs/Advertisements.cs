// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is always ready, and showing one is a
// line on standard output.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static void Show() => Console.WriteLine("ad shown");
    }
}
