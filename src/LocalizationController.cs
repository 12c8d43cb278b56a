/*
 * Builds a key-to-text table from the Localization text asset on first access to Instance and
 * answers lookups from it. A key with no entry returns the key itself.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Looks texts up in Resources/Localization.txt, one KEY=text a line.
/// </summary>
public class LocalizationController
{
    static LocalizationController instance;

    Dictionary<string, string> texts = new Dictionary<string, string>();

    public static LocalizationController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LocalizationController();
                instance.Load(Resources.Load<TextAsset>("Localization").text);
            }
            return instance;
        }
    }

    void Load(string _table)
    {
        // Splits only on newline characters. Trim then strips a trailing carriage return along
        // with surrounding spaces.
        foreach (string line in _table.Split('\n'))
        {
            int split = line.IndexOf('=');
            // Lines without '=' or starting with '=' are skipped. Text after the first '=' is kept
            // whole, so "A=b=c" maps A to "b=c", and a repeated key keeps its last line.
            if (split > 0)
            {
                texts[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
            }
        }
    }

    public string GetLocalizedValue(string _key)
    {
        string text;
        if (texts.TryGetValue(_key, out text))
        {
            return text;
        }

        Debug.LogWarning("no localized text for " + _key);
        // The raw key stands in, so a missing CASE_COLD prints as CASE_COLD.
        return _key;
    }
}
