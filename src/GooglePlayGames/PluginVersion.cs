/*
 * Holds the plugin's version as an integer and a string, and a minimum version code.
 */
using UnityEngine;

namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const int VersionInt = 0x0901;
        public const string VersionString = "0.9.01";
        public const long MinGmsCoreVersionCode = 4323030L;
    }
}
