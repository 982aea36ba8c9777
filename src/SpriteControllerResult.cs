using UnityEngine;
using UnityEngine.UI; 
using System;
public class SpriteControllerResult : MonoBehaviour
{
    GameObject UI;
    public int score;
    public int bestScore;
    public String[] texts;
    Sprite[] sprites;
    float y1, y2, y3, y4, y5;
    float x1, x2, x3, x4, x5;
    public bool anim12=false, anim13=false, anim14=false, anim15=false, anim23 = false, anim24=false, anim25=false, anim34=false, anim35=false, anim45=false; // фиксируем одноразовые крутые анимации

    public void SetScore(int score)
    {
        this.score = score;
    }

    public void SetText(String[] text)
    {
        texts = new String[5];

        for (int i=0; i< text.Length; i++)
        {
            texts[i] = text[i];
        }
    }

    void Awake()
    {
        bestScore = PlayerPrefs.GetInt("bestScore", 0);
    }

    void Start()
    {   
        DateTime t = DateTime.Now;// Определяем время;
        int hour = 13, isAM_PM = 0; string temp = "13";
#if UNITY_ANDROID
        Debug.Log("Unity ANDROID");
        hour = t.Hour;
#endif

        GameObject mainBG = GameObject.Find("mainBackground");
        GameObject bg = GameObject.Find("background");
        GameObject bg2 = GameObject.Find("background2");
        UI = GameObject.Find("CanvasUI");
        GameObject MenuController = GameObject.Find("MenuControl");
        GameObject proc = GameObject.Find("ProccesController");
        SetScore(proc.GetComponent<GameParameters>().trickedGuards);
        SetText(MenuController.GetComponent<MenuController>().scoreTableStrings);
        if (score > bestScore)
        {
            PlayerPrefs.SetInt("bestScore", score);
        }
        DestroyImmediate(proc);

        GameObject rate = UI.transform.Find("Rate").gameObject;
        GameObject home = UI.transform.Find("Home").gameObject;
        GameObject restart = UI.transform.Find("Restart").gameObject;
        GameObject share = UI.transform.Find("Share").gameObject; //  share

        GameObject table = UI.transform.Find("Table").gameObject;
        GameObject Result1 = table.transform.Find("Result 1").gameObject;
        GameObject Res1 = Result1.transform.Find("Res1").gameObject;
        Res1.GetComponent<Text>().text = texts[4];

        GameObject Result2 = table.transform.Find("Result 2").gameObject;
        GameObject Res2 = Result2.transform.Find("Res2").gameObject;
        Res2.GetComponent<Text>().text = texts[3];

        GameObject Result3 = table.transform.Find("Result 3").gameObject;
        GameObject Res3 = Result3.transform.Find("Res3").gameObject;
        Res3.GetComponent<Text>().text = texts[2];

        GameObject Result4 = table.transform.Find("Result 4").gameObject;
        GameObject Res4 = Result4.transform.Find("Res4").gameObject;
        Res4.GetComponent<Text>().text = texts[1];

        GameObject Result5 = table.transform.Find("Result 5").gameObject;
        GameObject Res5 = Result5.transform.Find("Res5").gameObject;

        Res5.GetComponent<Text>().text = MenuController.GetComponent<MenuController>().userName + ": " +  bestScore;

        anim12 = loadAnim("anim12");
        anim13 = loadAnim("anim13");
        anim14 = loadAnim("anim14");
        anim15 = loadAnim("anim15");
        anim23 = loadAnim("anim23");
        anim24 = loadAnim("anim24");
        anim25 = loadAnim("anim25");
        anim34 = loadAnim("anim34");
        anim35 = loadAnim("anim35");
        anim45 = loadAnim("anim45");

        y1 = Result1.transform.position.y; y2 = Result2.transform.position.y; y3 = Result3.transform.position.y; y4 = Result4.transform.position.y; y5 = Result5.transform.position.y;
        x1 = Result1.transform.position.x; x2 = Result2.transform.position.x; x3 = Result3.transform.position.x; x4 = Result4.transform.position.x; x5 = Result5.transform.position.x;

        if (bestScore > score)
        {
            Res5.GetComponent<Text>().text = MenuController.GetComponent<MenuController>().userName + ": " + bestScore;
        }
        else
        {
            Res5.GetComponent<Text>().text = MenuController.GetComponent<MenuController>().userName + ": " + score;
        }



        if (score > bestScore)  // переносим только вниз
        {
            Debug.Log("переносы");

            if (bestScore > 23 && bestScore <= 46)
            {
                Result5.transform.position = new Vector2(x5, y4);
                Result4.transform.position = new Vector2(x4, y5);
                Debug.Log("5-4 4-5 shift");
            }
            if (bestScore > 46 && bestScore <= 62)
            {
                Result5.transform.position = new Vector2(x5, y3);
                Result3.transform.position = new Vector2(x3, y4);
                Result4.transform.position = new Vector2(x4, y5);
                Debug.Log("5-3 4-5 3-4 shift");
            }
            if (bestScore > 62 && bestScore <= 87)
            {
                Result5.transform.position = new Vector2(x5, y2);
                Result2.transform.position = new Vector2(x2, y3);
                Result3.transform.position = new Vector2(x3, y4);
                Result4.transform.position = new Vector2(x4, y5);
                Debug.Log("5-2 4-5 3-4 2-3 shift");
            }
            if (bestScore >= 87)
            {

                Result5.transform.position = new Vector2(x5, y1);
                Result1.transform.position = new Vector2(x1, y2);
                Result2.transform.position = new Vector2(x2, y3);
                Result3.transform.position = new Vector2(x3, y4);
                Result4.transform.position = new Vector2(x4, y5);
                Debug.Log("5-1 4-5 3-4 2-3 1-2 shift");
            }
            ////////////////////  анимации+достижения
            Debug.Log("анимации");

            if (bestScore > 23 && bestScore <= 46 && score >= 46 && score < 62)
            {
                if (!anim23)
                {
                    Result5.GetComponent<Animator>().Play("transition23");
                    Result4.GetComponent<Animator>().enabled = false;
                    Result3.GetComponent<Animator>().enabled = true;
                    Result2.GetComponent<Animator>().enabled = false;
                    Result1.GetComponent<Animator>().enabled = false;
                    anim23 = true;
                    saveAnim("anim23", anim23);
                    Debug.Log("transition23");
                }
                else
                {
                    DisableAnimators(Result5, Result4, Result3, Result2, Result1);
                }
            }
            else if (bestScore > 23 && bestScore <= 46 && score >= 62 && score < 87)
            {
                if (!anim24)
                {
                    Result5.GetComponent<Animator>().Play("transition24");
                    Result4.GetComponent<Animator>().enabled = false;
                    Result3.GetComponent<Animator>().enabled = true;
                    Result2.GetComponent<Animator>().enabled = true;
                    Result1.GetComponent<Animator>().enabled = false;
                    Debug.Log("transition24");
                    anim24 = true;
                    saveAnim("anim24", anim24);
                }
                else
                {
                    DisableAnimators(Result5, Result4, Result3, Result2, Result1);
                }
            }
            else if (bestScore > 23 && bestScore <= 46 && score >= 87)
            {
                if (!anim25)
                {
                    Result5.GetComponent<Animator>().Play("transition25");
                    Result4.GetComponent<Animator>().enabled = false;
                    Result3.GetComponent<Animator>().enabled = true;
                    Result2.GetComponent<Animator>().enabled = true;
                    Result1.GetComponent<Animator>().enabled = true;
                    Debug.Log("transition25");
                    anim25 = true;
                    saveAnim("anim25", anim25);
                }
                else
                {
                    DisableAnimators(Result5, Result4, Result3, Result2, Result1);
                }
            }
            else if (bestScore > 46 && bestScore <= 62 && score >= 62 && score < 87)
            {
                if (!anim34)
                {
                    Result5.GetComponent<Animator>().Play("transition34");
                    Result4.GetComponent<Animator>().enabled = false;
                    Result3.GetComponent<Animator>().enabled = false;
                    Result2.GetComponent<Animator>().enabled = true;
                    Result1.GetComponent<Animator>().enabled = false;
                    Debug.Log("transition34");
                    anim34 = true;
                    saveAnim("anim34", anim34);
                }
                else
                {
                    DisableAnimators(Result5, Result4, Result3, Result2, Result1);
                }
            }
            else if (bestScore > 46 && bestScore <= 62 && score >= 87)
            {
                if (!anim35)
                {
                    Result5.GetComponent<Animator>().Play("transition35");
                    Result4.GetComponent<Animator>().enabled = false;
                    Result3.GetComponent<Animator>().enabled = false;
                    Result2.GetComponent<Animator>().enabled = true;
                    Result1.GetComponent<Animator>().enabled = true;
                    Debug.Log("transition35");
                    anim35 = true;
                    saveAnim("anim35", anim35);
                }
                else
                {
                    DisableAnimators(Result5, Result4, Result3, Result2, Result1);
                }
            }
            else if (bestScore > 62 && bestScore < 87 && score >= 87)
            {
                if (!anim45)
                {
                    Result5.GetComponent<Animator>().Play("transition45");
                    Result4.GetComponent<Animator>().enabled = false;
                    Result3.GetComponent<Animator>().enabled = false;
                    Result2.GetComponent<Animator>().enabled = false;
                    Result1.GetComponent<Animator>().enabled = true;
                    Debug.Log("transition45");
                    anim45 = true;
                    saveAnim("anim45", anim45);
                }
                else
                {
                    DisableAnimators(Result5, Result4, Result3, Result2, Result1);
                }
            }
            else if (bestScore <= 23)
            {
                if (score < 23)
                {
                    DisableAnimators(Result5, Result4, Result3, Result2, Result1);
                    Debug.Log("transition11");
                }
                if (score >= 23 && score < 46)
                {
                    if (!anim12)
                    {
                        Result5.GetComponent<Animator>().Play("transition1");
                        DisableAnimators(Result3, Result2, Result1);
                        Debug.Log("transition12");
                        anim12 = true;
                        saveAnim("anim12", anim12);
                    }
                    else
                    {
                        DisableAnimators(Result5, Result4, Result3, Result2, Result1);
                        Debug.Log("transition12 alredy done");
                    }
                }
                if (score >= 46 && score < 62)
                {
                    if (!anim13)
                    {
                        Result5.GetComponent<Animator>().Play("transition2");
                        DisableAnimators(Result2, Result1);
                        Debug.Log("transition13");
                        anim13 = true;
                        saveAnim("anim13", anim13);
                    }
                    else
                    {
                        DisableAnimators(Result5, Result4, Result3, Result2, Result1);
                    }
                }
                if (score >= 62 && score < 87)
                {
                    if (!anim14)
                    {
                        Result5.GetComponent<Animator>().Play("transition3");
                        DisableAnimators(Result1);
                        Debug.Log("transition14");
                        anim14 = true;
                        saveAnim("anim14", anim14);
                    }
                    else
                    {
                        DisableAnimators(Result5, Result4, Result3, Result2, Result1);
                    }
                }
                if (score >= 87)
                {
                    if (!anim15)
                    {
                        Result5.GetComponent<Animator>().Play("transition4");
                        Debug.Log("transition15");
                        anim15 = true;
                        saveAnim("anim15", anim15);
                    }
                    else
                    {
                        DisableAnimators(Result5, Result4, Result3, Result2, Result1);
                    }
                }
            }
            else
            {
                DisableAnimators(Result5, Result4, Result3, Result2, Result1);
            }
        }
        else                          // записываем и в любом случае снимаем последнюю анимацию
        {
            Result5.GetComponent<Animator>().enabled = false;
            Result4.GetComponent<Animator>().enabled = false;
            Result3.GetComponent<Animator>().enabled = false;
            Result2.GetComponent<Animator>().enabled = false;
            Result1.GetComponent<Animator>().enabled = false;

            if (bestScore > 23 && bestScore <= 46)
            {
                Result5.transform.position = new Vector2(x5, y4);
                Result4.transform.position = new Vector2(x4, y5);
                Debug.Log("5-4 4-5 shift");
            }
            if (bestScore > 46 && bestScore <= 62)
            {
                Result5.transform.position = new Vector2(x5, y3);
                Result3.transform.position = new Vector2(x3, y4);
                Result4.transform.position = new Vector2(x4, y5);
                Debug.Log("5-3 4-5 3-4 shift");
            }
            if (bestScore > 62 && bestScore <= 87)
            {
                Result5.transform.position = new Vector2(x5, y2);
                Result2.transform.position = new Vector2(x2, y3);
                Result3.transform.position = new Vector2(x3, y4);
                Result4.transform.position = new Vector2(x4, y5);
                Debug.Log("5-2 4-5 3-4 2-3 shift");
            }
            if (bestScore >= 87)
            {

                Result5.transform.position = new Vector2(x5, y1);
                Result1.transform.position = new Vector2(x1, y2);
                Result2.transform.position = new Vector2(x2, y3);
                Result3.transform.position = new Vector2(x3, y4);
                Result4.transform.position = new Vector2(x4, y5);
                Debug.Log("5-1 4-5 3-4 2-3 1-2 shift");
            }
        }
        //*****************************************************//
        GameObject bg3 = GameObject.Find("Bush");
        GameObject tile = GameObject.Find("Tile (2)");
        tile.GetComponent<TileSpawner>().SetObject((GameObject)Resources.Load("Prefabs/Tile (2)", typeof(GameObject)));
        tile.GetComponent<TileSpawner>().init = true;
        //*****************************************************//
        if ((hour > 18 && hour<24) || (hour >=0 && hour < 6 && isAM_PM == 0) || (hour > 6 && hour < 12 && temp.Equals("PM")) || (hour > 0 && hour < 6 && temp.Equals("AM") && isAM_PM == 1))
        {
            if (bg != null) { bg.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/night/BG"); }
            if (bg2 != null) { bg2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/night/BG"); }
            if (mainBG != null) { mainBG.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/night/TG"); }
            bg3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/night/Objects/Bush (1)");

            tile.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/night/Tiles/Tile (2)");
            tile.GetComponent<TileSpawner>().SetObject((GameObject)Resources.Load("Prefabs/Tile (2)", typeof(GameObject)));
            tile.GetComponent<TileSpawner>().init = true;
        }
        else
        {
            if (bg != null) { bg.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/day/BG/BG"); }
            if (bg2 != null) { bg2.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/day/BG/BG"); }
            if (mainBG != null) { mainBG.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/day/BG/TG"); }
            tile.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/day/Tiles/2");
            tile.GetComponent<TileSpawner>().SetObject((GameObject)Resources.Load("Prefabs/TileDay", typeof(GameObject)));
            tile.GetComponent<TileSpawner>().init = true;
            bg3.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/day/Object/Bush (1)");
        }
    }

    public void HomeUp()
    {
        Destroy(GameObject.Find("MenuControl"));
        FindObjectOfType<ADS>().ShowBack("Menu");
    }

    public void RestartUp()
    {
        FindObjectOfType<ADS>().Show("Game");
    }

    void DisableAnimators(params GameObject[] results)
    {
        foreach (GameObject result in results)
        {
            result.GetComponent<Animator>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        UI.GetComponent<CanvasScaler>().scaleFactor = Screen.width / 1280f;
    }

    public void saveAnim(String tag, bool warn)
    {

        if (warn == true)
        {
            PlayerPrefs.SetInt(tag, 1);
        }
        else
        {
            PlayerPrefs.SetInt(tag, 0);
        }
        
    }

    public bool loadAnim(String tag)
    {
        int temp = PlayerPrefs.GetInt(tag, 0);
        bool answer=true;
        if (temp == 0) answer = false;
        return answer;
    }
}
