using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : MonoBehaviour
{
    public string key;
    // Start is called before the first frame update
    void Start()
    {
        // An empty key keeps the text set in the scene; a null key throws here.
        if (!key.Equals(string.Empty))
        {
            GetComponent<Text>().text = Localizator.GetTextValue(key);
        }
    }
    /// <summary>
    /// Applies the key at once, with no empty check.
    /// </summary>
    public void setKey(string key)
    {
        GetComponent<Text>().text = Localizator.GetTextValue(key);
    }
}
