using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts and sprites in the device's language: RUS on a Russian device, ENG elsewhere. The computer
/// rows of the score table carry the scores that the table shifts at.
/// </summary>
public static class Localizator
{
    private static Dictionary<string, string>[] texts =
    {
        new Dictionary<string, string>
        {
            { "skip", "Skip" },
            { "computer1", "Captain: 87" },
            { "computer2", "Knight: 62" },
            { "computer3", "Guard: 46" },
            { "computer4", "Watchman: 23" }
        },
        new Dictionary<string, string>
        {
            { "skip", "Пропустить" },
            { "computer1", "Капитан: 87" },
            { "computer2", "Рыцарь: 62" },
            { "computer3", "Стражник: 46" },
            { "computer4", "Сторож: 23" }
        }
    };

    private static Language GetLanguage()
    {
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            return Language.RUS;
        }
        return Language.ENG;
    }

    public static string GetTextValue(string key)
    {
        return texts[(int)GetLanguage()][key];
    }

    public static Sprite GetSpriteValue(string key)
    {
        return Resources.Load<Sprite>("Localization/" + GetLanguage() + "/" + key);
    }
}
