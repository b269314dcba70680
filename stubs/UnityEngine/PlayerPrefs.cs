// Stand-in for Unity's PlayerPrefs: kept in memory; Save writes them to a plain file beside the
// program, which the next run reads back.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

public static class PlayerPrefs
{
    /// <summary>
    /// Stored in a text file beside the program rather than in the platform store Unity uses, and
    /// holds only ints.
    /// </summary>
    static readonly string FileName = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");
    static Dictionary<string, int> _values;

    static Dictionary<string, int> Values
    {
        get
        {
            if (_values != null)
                return _values;
            _values = new Dictionary<string, int>();
            if (File.Exists(FileName))
                foreach (string line in File.ReadAllLines(FileName))
                {
                    int split = line.LastIndexOf('=');
                    _values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
                }
            return _values;
        }
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        int value;
        return Values.TryGetValue(key, out value) ? value : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        Values[key] = value;
    }

    public static void DeleteAll()
    {
        Values.Clear();
    }

    public static void Save()
    {
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, int> pair in Values)
            lines.Add(pair.Key + "=" + pair.Value);
        File.WriteAllLines(FileName, lines);
    }
}
