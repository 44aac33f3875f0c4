/*
 * ToJavaHashMap: a string map as a java.util.HashMap, for the Android calls that take event
 * parameters (SDKLogManager).
 */
using System.Collections.Generic;
using UnityEngine;

public static class DictionaryExtension
{
    public static AndroidJavaObject ToJavaHashMap(this Dictionary<string, string> dictionary)
    {
        AndroidJavaObject map = new AndroidJavaObject("java.util.HashMap");
        foreach (KeyValuePair<string, string> pair in dictionary)
        {
            map.Call("put", pair.Key, pair.Value);
        }
        return map;
    }
}
