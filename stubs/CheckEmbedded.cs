// Stand-in for the maker's device check, which can't be had. This machine is a desktop PC unless
// the environment variable CHECKEMBEDDED_DEVICE names it an "AXONE4" or another embedded device
// ("EMBEDDED").
using System;

namespace CheckEmbedded
{
    public class CheckEmbedded
    {
        private readonly string device = (Environment.GetEnvironmentVariable("CHECKEMBEDDED_DEVICE") ?? "").ToUpperInvariant();

        public bool IsAxone4
        {
            get { return device == "AXONE4"; }
        }

        public bool isEmbedded()
        {
            return IsAxone4 || device == "EMBEDDED";
        }

        public bool isEmbeddedNotAxone4()
        {
            return isEmbedded() && !IsAxone4;
        }
    }
}
