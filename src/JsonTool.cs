/*
 * Converts between JSON text and objects. JsonHelper and JsonAssistTool wrap a top-level array in
 * an object, because Unity's JsonUtility reads and writes only objects. JsonTools reads with
 * Newtonsoft.Json but writes with JsonUtility.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public static class JsonHelper
{
    /// <summary>
    /// Expects the array under an Items key, in the same shape that ToJson writes.
    /// </summary>
    public static T[] FromJson<T>(string json)
    {
        Wrapper<T> wrapper = UnityEngine.JsonUtility.FromJson<Wrapper<T>>(json);
        return wrapper.Items;
    }

    public static string ToJson<T>(T[] array)
    {
        Wrapper<T> wrapper = new Wrapper<T> { Items = array };
        return UnityEngine.JsonUtility.ToJson(wrapper);
    }

    public static string ToJson<T>(T[] array, bool prettyPrint)
    {
        Wrapper<T> wrapper = new Wrapper<T> { Items = array };
        return UnityEngine.JsonUtility.ToJson(wrapper, prettyPrint);
    }

    [Serializable]
    private class Wrapper<T>
    {
        public T[] Items;
    }
}

public static class JsonTools
{
    public static T ReadObject<T>(string jsonObj)
    {
        return JsonConvert.DeserializeObject<T>(jsonObj);
    }

    public static string WriteObject<T>(T jsonObj)
    {
        return UnityEngine.JsonUtility.ToJson(jsonObj);
    }
}

public static class JsonAssistTool
{
    public static string GetJsonList(string json)
    {
        // Example: "[1,2]" becomes {"list":[1,2]}, which JsonList<T> can read into its list field.
        return "{\"list\":" + json + "}";
    }
}

[System.Serializable]
public class JsonList<T>
{
    public List<T> list;
}
