/*
 * Runs a swipeable character picker: a panel of buttons is dragged sideways and, once released,
 * eases until the button nearest the center marker lines up. nextBtn turns the chosen index into a
 * team name saved in PlayerPrefs and a character key. For an owned character, if the manager's two
 * team names differ, it clears the level selection objects and hands on to the game manager. An
 * unowned character opens a buy popup instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class playersilectionscreept : MonoBehaviour
{
    #region neam space data
    public static readonly string NetworkCnectionSceen = "DemoWorker-Scene";
    #endregion

    #region public Data
    public RectTransform panel;
    public Button[] bttn;
    public RectTransform center;
    string playername;
    public int playerWhoIsIt;
    public List<GameObject> levelsilectionlist = new List<GameObject>();

    #endregion

    #region private data
    float[] distence;
    bool draging;
    int buttnDistence;
    int minButtonnum;
    public Image playersilectionBG;
    public GameObject buypopup;
    public GameObject yesnobtn;
    public Text objectname;
    gamemaneger Gamemneger;
    static PhotonView ScenePhotonView;
    public Text error;
    string Splayername;
    #endregion


    #region private  function

    void Start()
    {
        // These two characters count as owned on every start.
        PlayerPrefs.SetInt("agent", 1);
        PlayerPrefs.SetInt("evan", 1);

        Gamemneger = GameObject.Find("_GM").GetComponent<gamemaneger>();
        distence = new float[bttn.Length];
        // Button spacing is read from the first two buttons, so at least two are needed and all
        // are treated as evenly spaced; the cast drops any fraction, e.g. 299.6 becomes 299.
        buttnDistence = (int)Mathf.Abs(bttn[1].GetComponent<RectTransform>().anchoredPosition.x - bttn[0].GetComponent<RectTransform>().anchoredPosition.x);
        print(buttnDistence);

        playername = "team 0 player";
        // minButtonnum is still 0 here, so the first character is selected at start.
        setplayername(minButtonnum);

        PlayerPrefs.SetString("Teamname",  playername);
    }
    void Update()
    {
        for (int i = 0; i < bttn.Length; i++)
        {
            distence[i] = Mathf.Abs(center.transform.position.x - bttn[i].transform.position.x);
        }
        float minDistence = Mathf.Min(distence);
        for (int i = 0; i < bttn.Length; i++)
        {
            // Exact equality works because minDistence is one of the array's own values; on a tie
            // the later index wins.
            if (minDistence == distence[i])
            {
                minButtonnum = i;
            }
        }
        if (!draging)
        {
            // The snap target is the chosen index times minus the spacing, e.g. index 2 with
            // spacing 300 gives -600.
            learpbttn(minButtonnum * -buttnDistence);
        }
    }
    void learpbttn(int position)
    {
        // Each frame covers 10 times deltaTime of the remaining gap, about a sixth at 60 frames
        // per second, so the panel eases in rather than jumping.
        float newx = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 10f);
        Vector2 newpos = new Vector2(newx, panel.anchoredPosition.y);
        panel.anchoredPosition = newpos;
    }


    #endregion
    #region public function

    /// <summary>
    /// Drag handlers; while draging is true, Update stops snapping so the panel follows the drag.
    /// </summary>
    public void startdrag()
    {
        draging = true;
    }
    public void enddrag()
    {
        draging = false;
    }

    public void nextBtn()
    {
        Debug.Log(minButtonnum + " ---   teamno     ");
        playername = "team " + minButtonnum + " player";

        PlayerPrefs.SetString("Teamname", playername);
        setplayername(minButtonnum);
        Gamemneger.getteamname();
        // GetInt gives 0 for a key never saved, which is treated as not owned.
        if (PlayerPrefs.GetInt(Splayername) == 1)
        {
            if (Gamemneger.teamAname == Gamemneger.teamBname)
            {
                Debug.Log(Splayername + " ---   same     ");
                error.gameObject.SetActive(true);
                // The error stays visible for three seconds.
                StartCoroutine("errorclose");
            }
            else
            {
                if (playername == null)
                {
                    PlayerPrefs.SetInt("Teamnum", 0);
                    playername = "team " + 0 + " player";

                    PlayerPrefs.SetString("Teamname", playername);
                }
                for (int i = 0; i < levelsilectionlist.Count; i++)
                {
                    Destroy(levelsilectionlist[i]);
                }
                Gamemneger.playersilecover();
            }
        }
        else
        {
            Debug.Log(Splayername + " ---   same     ");
            Debug.Log(Splayername + "playername--" + PlayerPrefs.GetInt(Splayername));
            callpopup();
        }
    }

    IEnumerator errorclose()
    {
        yield return new WaitForSeconds(3.0f);
        error.gameObject.SetActive(false);

    }
    public void callpopup()
    {
        Debug.Log(Splayername + "     gggggggg");
        objectname.text = string.Empty + Splayername;
        buypopup.gameObject.SetActive(true);
        yesnobtn.gameObject.SetActive(true);
    }
    IEnumerator popuptimer()
    {
        yield return new WaitForSeconds(2.0f);
        nobtn();
    }

    public void yesbtn()
    {
        buypopup.gameObject.SetActive(false);
        Gamemneger.gotostore();
    }
    public void nobtn()
    {
        buypopup.gameObject.SetActive(false);
    }

    /// <summary>
    /// Numbers 0 to 7 choose a key; any other number leaves Splayername unchanged.
    /// </summary>
    public void setplayername(int playernum)
    {
        if (playernum == 0)
        {
            Splayername = "agent";
        }
        else if (playernum == 1)
        {
            Splayername = "evan";

        }
        else if (playernum == 2)
        {
            Splayername = "santy";

        }
        else if (playernum == 3)
        {
            Splayername = "reza";

        }
        else if (playernum == 4)
        {
            Splayername = "jihn";

        }
        else if (playernum == 5)
        {
            Splayername = "thecount";

        }
        else if (playernum == 6)
        {
            Splayername = "ore";

        }
        else if (playernum == 7)
        {
            Splayername = "sammy";

        }


    }
    #endregion
}
