// Stand-in for the phone's share sheet (not rebuilt): prints what would be shared.
using System;

namespace SocialConnector
{
    public static class SocialConnector
    {
        public static void Share(string text, string url, string imagePath)
        {
            Console.WriteLine("share: " + text + " " + url + " " + imagePath);
        }
    }
}
