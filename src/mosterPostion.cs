using UnityEngine;

/// <summary>
/// The monster follows the player at speed units a second.
/// </summary>
public class mosterPostion : MonoBehaviour
{
    public float speed;

    void Update()
    {
        transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
    }
}
