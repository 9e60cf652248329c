// Stand-in for the ad service: Show records and prints that an ad was shown. No ad is fetched.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>How many ads were shown (the stand-in's own record).</summary>
        public static int shown;

        public static void Show()
        {
            shown++;
            Console.WriteLine("ad shown");
        }
    }
}
