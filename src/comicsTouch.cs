/*
 * Clicking this object's collider destroys the object through Unity's OnMouseDown.
 */
using UnityEngine;

public class comicsTouch : MonoBehaviour
{
public void OnMouseDown()
{
    Destroy(gameObject);
}
}
