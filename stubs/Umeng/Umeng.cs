// Stand-in for the Umeng analytics SDK (not available here): each call prints a line naming it and its arguments.
using System.Collections.Generic;
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        public static void onPause() => Debug.Log("[Umeng] Analytics.onPause()");
        public static void onResume() => Debug.Log("[Umeng] Analytics.onResume()");
        public static void onKillProcess() => Debug.Log("[Umeng] Analytics.onKillProcess()");
        public static void PageBegin(string pageName) => Debug.Log("[Umeng] Analytics.PageBegin(" + pageName + ")");
        public static void PageEnd(string pageName) => Debug.Log("[Umeng] Analytics.PageEnd(" + pageName + ")");
    }

    public static class DictionaryExtension
    {
        // Builds a java.util.HashMap on the device with the same entries.
        public static AndroidJavaObject ToJavaHashMap(this Dictionary<string, string> dic)
        {
            var map = new AndroidJavaObject("java.util.HashMap");
            foreach (var kv in dic) map.Call("put", kv.Key, kv.Value);
            return map;
        }
    }
}
