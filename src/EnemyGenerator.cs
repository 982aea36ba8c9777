using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places the guards ahead of the Player once the countdown has called SetGen and no tutorial is
/// left, one every genTime seconds. A guard reached in the dark is tricked; in the light it
/// catches the cat.
/// </summary>
public class EnemyGenerator : MonoBehaviour
{
    private float ahead = 30f;
    private float genTime = 2.5f;
    private float minGenTime = 1f;
    private float timer;
    private bool gen;
    private int score;
    private int taken;
    private List<GameObject> guards = new List<GameObject>();
    private GameObject player;
    private GameObject proc;
    private GameObject cntr;
    private GameObject tutorial;

    void Start()
    {
        player = GameObject.Find("Player");
        proc = GameObject.Find("ProccesController");
        cntr = GameObject.Find("SpriteController");
        tutorial = GameObject.Find("Tutorial");
        timer = genTime;
    }

    void Update()
    {
        float x = player.transform.position.x;
        if (gen && tutorial == null)
        {
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                Place(x + ahead);
                timer = genTime;
            }
        }
        // Each guard is judged once, when the Player reaches it.
        while (guards.Count > 0 && guards[0].transform.position.x <= x && enabled)
        {
            GameObject guard = guards[0];
            guards.RemoveAt(0);
            if (!proc.GetComponent<GameParameters>().getLight())
            {
                proc.GetComponent<GameParameters>().Tricked();
            }
            else
            {
                cntr.GetComponent<GameSpriteController>().SetAttacked(true);
                proc.GetComponent<GameParameters>().Die();
            }
            Destroy(guard);
        }
    }

    private void Place(float x)
    {
        GameObject guard = new GameObject("guard");
        guard.tag = "guard";
        guard.AddComponent<AudioSource>();
        guard.transform.position = new Vector3(x, player.transform.position.y, 0);
        guards.Add(guard);
    }

    public void SetGen()
    {
        gen = true;
    }

    public void SetScore(int n)
    {
        score = n;
    }

    /// <summary>
    /// The gap shrinks by 0.05 s a guard passed, down to minGenTime.
    /// </summary>
    public void SetGenTime()
    {
        genTime = 2.5f - score * 0.05f;
        if (genTime < minGenTime)
        {
            genTime = minGenTime;
        }
    }

    /// <summary>
    /// A continue after an ad: the guards at hand are taken away, for reInstantiate to place anew
    /// beyond what the Player runs in the grace after it.
    /// </summary>
    public void SetAdsEvent(bool adsEvent)
    {
        if (adsEvent)
        {
            taken = guards.Count;
            foreach (GameObject guard in guards)
            {
                Destroy(guard);
            }
            guards.Clear();
        }
    }

    public void reInstantiate()
    {
        for (int i = 0; i < taken; i++)
        {
            Place(player.transform.position.x + ahead * (3 + i));
        }
        taken = 0;
    }
}
