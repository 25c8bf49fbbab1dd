// Stands in for the NGUI UI library (2.x): Localization and UILocalize. The language table is the TextAsset
// Resources "Localization" (a file Localization.* in the engine's resources folder) with lines "KEY = text";
// "\n" in a text is a line break, empty lines and lines starting with "//" are skipped. A key the table lacks is
// returned as it is.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
    const string TableName = "Localization";
    static Localization mInstance;
    Dictionary<string, string> mDictionary;

    public static Localization instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = (Localization)FindObjectOfType(typeof(Localization));
                if (mInstance == null)
                {
                    GameObject go = new GameObject("_Localization");
                    DontDestroyOnLoad(go);
                    mInstance = go.AddComponent<Localization>();
                }
            }
            return mInstance;
        }
    }

    public string Get(string key)
    {
        if (mDictionary == null) mDictionary = Load();
        string val;
        return key != null && mDictionary.TryGetValue(key, out val) ? val : key;
    }

    public static string GetValue(string key) { return instance.Get(key); }
    public static string Localize(string key) { return instance.Get(key); }

    static Dictionary<string, string> Load()
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        TextAsset asset = Resources.Load(TableName, typeof(TextAsset)) as TextAsset;
        if (asset == null) return dict;
        foreach (string raw in asset.text.Split('\n'))
        {
            string line = raw.TrimEnd('\r');
            int eq = line.IndexOf('=');
            if (eq <= 0 || line.TrimStart().StartsWith("//")) continue;
            dict[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
        }
        return dict;
    }
}

// Sets its label's text from the language table when enabled.
public class UILocalize : MonoBehaviour
{
    [SerializeField] string key = "";

    void OnEnable()
    {
        UILabel label = GetComponent<UILabel>();
        if (label != null && !string.IsNullOrEmpty(key)) label.text = Localization.instance.Get(key);
    }
}
