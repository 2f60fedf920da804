/*
 * Handles the stage buttons of a level menu. Each button stores a scene name in lvname and a stage
 * number, which setplayername maps to a PlayerPrefs key. If that key reads 1, the game manager
 * loads the scene. Otherwise a buy popup shows the key's name, and its yes button sends the player
 * to the store.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelsilection : MonoBehaviour
{

    #region neam space data
    #endregion

    #region public Data
    public gamemaneger GameManeger;
    string lvname;
    public GameObject buypopup;
    public GameObject yesnobtn;
    string Slevelname;
    public Text objectname;
    #endregion

    #region private data
    #endregion


    #region private  function
    void Start()
    {
        // Marks these two stages as owned on every start, so they open without a purchase.
        PlayerPrefs.SetInt("jungel", 1);
        PlayerPrefs.SetInt("lab", 1);
    }
    #endregion
    #region public function

    public void level0btn()
    {
        lvname = "stage0";
        setplayername(0);
    }
    public void level1btn()
    {
        lvname = "stage1";
        setplayername(1);
    }
    public void level2btn()
    {
        lvname = "stage2";
        setplayername(2);
    }

    public void level3btn()
    {
        lvname = "stage3";
        setplayername(3);
    }
    public void level4btn()
    {
        lvname = "stage4";
        setplayername(4);
    }
    public void level5btn()
    {
        lvname = "stage5";
        setplayername(4);
    }

    public void rendomebtn()
    {
        // Random.Range with int arguments excludes the upper bound, so R is 0 or 1, one of the two
        // free stages.
        int R = Random.Range(0, 2);
        // This only saves the name under levelname; no scene is loaded here.
        PlayerPrefs.SetString("levelname", "stage" + R);
    }

    #endregion
    /// <summary>
    /// Shows the popup with the key name but leaves the yes/no buttons as they are.
    /// </summary>
    public void perchesdornot()
    {
        objectname.text = string.Empty + Slevelname;
        buypopup.gameObject.SetActive(true);
    }
    public void callpopup()
    {
        objectname.text = string.Empty + Slevelname;
        buypopup.gameObject.SetActive(true);
        yesnobtn.gameObject.SetActive(true);
    }

    public void yesbtn()
    {
        buypopup.gameObject.SetActive(false);
        GameManeger.gotostore();
    }
    public void nobtn()
    {
        buypopup.gameObject.SetActive(false);
    }

    /// <summary>
    /// Numbers 0 to 4 pick a key; any other number leaves Slevelname as it was.
    /// </summary>
    public void setplayername(int levlnum)
    {
        if (levlnum == 0)
        {
            Slevelname = "jungel";
        }
        else if (levlnum == 1)
        {
            Slevelname = "lab";

        }
        else if (levlnum == 2)
        {
            Slevelname = "dessert";

        }
        else if (levlnum == 3)
        {
            Slevelname = "volcano";

        }
        else if (levlnum == 4)
        {
            Slevelname = "beach";

        }
        // GetInt returns 0 for a key never saved, so an unbought stage takes the else branch.
        if (PlayerPrefs.GetInt(Slevelname) == 1)
        {
            GameManeger.levelselct(lvname);
        }
        else
        {
            Debug.Log("not buy this product");
            Debug.Log(Slevelname + "playername--" + PlayerPrefs.GetInt(Slevelname));
            callpopup();
        }
    }
}
