using UnityEngine;

/// <summary>
/// Once init is set, places a copy of the tile prefab beside this tile on the next frame.
/// </summary>
public class TileSpawner : MonoBehaviour
{
    public bool init;
    private GameObject tile;

    public void SetObject(GameObject prefab)
    {
        tile = prefab;
    }

    void Update()
    {
        if (init)
        {
            GameObject next = Instantiate(tile);
            next.transform.position = new Vector3(transform.position.x + transform.localScale.x, transform.position.y, transform.position.z);
            init = false;
        }
    }
}
