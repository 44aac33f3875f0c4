/*
 * Weighted random picks.
 */
using System.Collections.Generic;

public static class RandomHelper
{
    /// <summary>
    /// Picks count different objects (fewer if the list is shorter), each draw by weight among the
    /// ones not yet picked.
    /// </summary>
    public static List<T> GetRandomList<T>(List<T> list, int count) where T : RandomObject
    {
        List<T> left = new List<T>(list), result = new List<T>();
        while (result.Count < count && left.Count > 0)
        {
            int total = 0;
            foreach (T item in left)
            {
                total += item.Weight;
            }
            int roll = UnityEngine.Random.Range(0, total), i = 0;
            while (i < left.Count - 1 && (roll -= left[i].Weight) >= 0)
            {
                i++;
            }
            result.Add(left[i]);
            left.RemoveAt(i);
        }
        return result;
    }
}
