using UnityEngine;

/// <summary>
/// The monster follows the player at speed units a second, moving as the player does.
/// </summary>
public class mosterPostion : test
{
}
