using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Looks up the texts and sound names of the keys below in Resources/Loc.txt, read once when the
/// manager is made. Each line there is "enum.key=value", the key being the member's name, or its
/// number where the enum names none.
/// </summary>
public class LocManager : MonoBehaviour
{
    private const string LOC_FILE = "Loc";
    private readonly Dictionary<string, string> mValues = new Dictionary<string, string>();

    private void Awake()
    {
        foreach (string line in Resources.Load<TextAsset>(LOC_FILE).text.Split('\n'))
        {
            int split = line.IndexOf('=');
            if (split > 0)
            {
                mValues[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
            }
        }
    }

    public string GetText(LocType key)
    {
        return Find(key);
    }

    public string GetMessage(MessageKey key)
    {
        return Find(key);
    }

    public string GetSoundName(SoundKey key)
    {
        return Find(key);
    }

    /// <summary>
    /// Null for a key the file does not hold.
    /// </summary>
    private string Find(Enum key)
    {
        string value;
        mValues.TryGetValue(key.GetType().Name + "." + key, out value);
        return value;
    }
}
