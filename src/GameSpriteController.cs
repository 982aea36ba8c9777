using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the player sees of the run: the score label, the dark look while the light is hidden and
/// the guard's alarm while attacked. Once stopped, the picture no longer changes.
/// </summary>
public class GameSpriteController : MonoBehaviour
{
    public GameObject scoreLabel;
    public GameObject dark;
    public GameObject alarm;
    private bool stoped;

    public void SetLightOn(bool lightOn)
    {
        if (!stoped)
        {
            dark.SetActive(!lightOn);
        }
    }

    public void SetAttacked(bool attacked)
    {
        if (!stoped)
        {
            alarm.SetActive(attacked);
        }
    }

    public void SetStoped(bool s)
    {
        stoped = s;
    }

    public void SetScore(int score)
    {
        if (!stoped)
        {
            scoreLabel.GetComponent<Text>().text = score.ToString();
        }
    }
}
