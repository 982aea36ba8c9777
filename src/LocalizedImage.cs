using UnityEngine;
using UnityEngine.UI;

public class LocalizedImage : MonoBehaviour
{
    public string key;
    // Start is called before the first frame update
    void Start()
    {
        // An empty key keeps the sprite set in the scene; a null key throws here.
        if (!key.Equals(string.Empty))
        {
            GetComponent<Image>().sprite = Localizator.GetSpriteValue(key);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Unlike Start, this applies any key, including an empty one.
    /// </summary>
    public void setKey(string key)
    {
        GetComponent<Image>().sprite = Localizator.GetSpriteValue(key);
    }
}
