/*
 * Reads a data table: plain UTF-8 text, tab-separated, the first line naming the fields, then a
 * row a line. Next moves to the following row and GetFieldValue reads a field of that row by name.
 */
using System.Collections.Generic;
using System.IO;

public class GameDataTableParser
{
    private readonly Dictionary<string, int> fieldIndex = new Dictionary<string, int>();
    private readonly Queue<string[]> rows = new Queue<string[]>();
    private string[] row;

    public GameDataTableParser(string path)
    {
        string[] lines = File.ReadAllLines(path);
        string[] fields = lines.Length > 0 ? lines[0].Split('\t') : new string[0];
        for (int i = 0; i < fields.Length; i++)
        {
            fieldIndex[fields[i].Trim()] = i;
        }
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim().Length > 0)
            {
                rows.Enqueue(lines[i].Split('\t'));
            }
        }
    }

    public bool Next()
    {
        row = rows.Count > 0 ? rows.Dequeue() : null;
        return row != null;
    }

    /// <summary>
    /// The field's text in the current row; an empty string for an unknown field or a short row.
    /// </summary>
    public string GetFieldValue(string name)
    {
        return fieldIndex.TryGetValue(name, out int i) && i < row.Length ? row[i].Trim() : "";
    }
}
