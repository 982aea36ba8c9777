/*
 * Lists two language values, ENG and RUS, with ordinals zero and one.
 */
using UnityEngine;

public enum Language
{
    ENG,
    RUS
};
