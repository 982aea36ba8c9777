using UnityEngine;

/// <summary>
/// Runs the player right at speed units a second.
/// </summary>
public class test : MonoBehaviour
{
    public float speed;

    void Update()
    {
        transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
    }
}
