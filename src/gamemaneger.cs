/*
 * Runs a two-player, turn-based artillery match over Photon. Once both clients are in the room,
 * player 1 picks a stage, each client registers three characters per team, and then turns
 * alternate between teams with a 30-second timer. Game state is copied to every client through
 * RPCs sent to PhotonTargets.All, so each client runs the same turn logic locally. playerWhoIsIt
 * (1 or 2) decides which team the local user controls and which win or lose text they see. Aiming
 * and power charging run in Update during a live turn, and releasing the power button broadcasts
 * the shot. When a team reaches zero members, the match ends and the game returns to the main menu
 * four seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityStandardAssets._2D;
using System.Resources;
using Photon;

/// <summary>
/// OnJoinedRoom fetches this PhotonView and stores it in ScenePhotonView, which sends every RPC in
/// this class.
/// </summary>
[RequireComponent(typeof(PhotonView))]
public class gamemaneger : Photon.MonoBehaviour
{
    //audio files
    public AudioSource gamewin, gamelose, gamemusic;
    //end

    GameObject myplayer;
    /// <summary>
    /// Incremented on every nexttrn call and only written to the log.
    /// </summary>
    int counting = 0;
    public GameObject shooter;


    /// <summary>
    /// Countdown for the current turn. nexttrn resets it to 30 and Update lowers it each frame;
    /// once it drops below 0, the turn passes.
    /// </summary>
    public  float seconds = 30;
    private int turnno = 6;
    /// <summary>
    /// Live member counts, decremented by deadtheplayer. nexttrn ends the match when either count
    /// is 0 or less, so the starting value of 3 must match the three characters that addAplayer and
    /// addBplayer register.
    /// </summary>
    public int TeamAmemburs = 3;
    public int TeamBmemburs = 3;
    /// <summary>
    /// anglmousepress is set by mausetracon and mausetracof and makes Update aim the hand at the
    /// mouse. timeron is never read in this class.
    /// </summary>
    bool anglmousepress = false, timeron = false;
    public List<GameObject> playerList=new List<GameObject>();
    public List<GameObject> teamAList = new List<GameObject>();
    public List<GameObject> teamBList = new List<GameObject>();

    /// <summary>
    /// The first playerredybool RPC sets this flag, and the second RPC starts match setup instead.
    /// </summary>
    public bool teamoneready = false;
    sPlatformerCharacter2D playercntrol;
    Transform arowsho;
    /// <summary>
    /// Turn indexes into teamAList and teamBList. They are incremented before use, so each team's
    /// first turn goes to index 1, not 0.
    /// </summary>
    int Aturnno = 0,Bturnno=0;
    public Text timertext;
    /// <summary>
    /// Static and null until OnJoinedRoom assigns it, so no RPC-sending method works before that
    /// callback.
    /// </summary>
    private static PhotonView ScenePhotonView;
    public Text winertext, winercomptext;

    public int weaponnumber = 1;
    Transform firepoint;

    public Transform targetarow;

    /// <summary>
    /// Per-character health bars, plus Loadingimg, which Awake shows and twoplayerconected hides.
    /// </summary>
    public Image PlheltbarT1P1, PlheltbarT1P2, PlheltbarT1P3, PlheltbarT2P1, PlheltbarT2P2, PlheltbarT2P3,Loadingimg;
    /// <summary>
    /// Scratch reference, reassigned for each character while addAplayer and addBplayer wire up
    /// health bars.
    /// </summary>
    playerscreept Playerscreept;
    public Image winnbg;

    parelexing peralex;
    public string localstage = "";
    /// <summary>
    /// Filled only on this client by onjoinnameupdateA. Player 1 broadcasts them in
    /// readycountforall so that every client learns team A's object names.
    /// </summary>
    string Ateamlocal1player = "", Ateamlocal2player = "", Ateamlocal3player = "";
    /// <summary>
    /// Team A object names received through namupdatsA. addAplayer looks the characters up by these
    /// names.
    /// </summary>
    string Ateam1player = "", Ateam2player = "", Ateam3player = "";
    /// <summary>
    /// Team B object names, built on every client directly by namupdatsB as the names arrive.
    /// </summary>
    string Bteam1player = "", Bteam2player = "", Bteam3player = "";
  public  string player1name = "", player2name = "",stagename;
    bool readystage = false ;

    static public readonly string menmenuSceen = "mainmenu";
    public static readonly string stores = "store";
    public static readonly string playersilect = "DemoWorker-Scene";
    /// <summary>
    /// True while the power button is held; Update then sweeps pawrgen up and down.
    /// </summary>
    bool pwrbtnchk = false;
    /// <summary>
    /// Shot power, roughly 0 to 1. Update drives it, it fills pawrsoot, and buletspeedset
    /// broadcasts it when the button is released.
    /// </summary>
    public float pawrgen = 0;

    /// <summary>
    /// Direction of the power sweep: true means rising, false means falling. It starts false, so
    /// the first frame from 0 goes to -0.02 and then flips to rising.
    /// </summary>
    bool pawremtr = false;
    public Image pawrsoot;

    /// <summary>
    /// Projectile prefabs that efect picks by weaponnumber: 1 is buletobj, 2 is missilobj, 3 is
    /// bottellobj. stageplace is where addstage spawns the stage.
    /// </summary>
    public Transform buletobj, bottellobj, stageplace, missilobj;
    public Transform musalflashpreefab;

    public bool isready = false;
    /// <summary>
    /// teamAturn says which team acts on the next nexttrn call; nexttrn flips it each turn.
    /// </summary>
    public bool gamestart = false,gamestartready=false, teamAturn = false;
    Transform gunM, Hand;
    public GameObject levelselection;

    GameObject kildpler;
    /// <summary>
    /// Set to 0 when a shot is fired and incremented in nextplayer.
    /// </summary>
    int allplerrest;
    /// <summary>
    /// When true, Update freezes the timer, power and aiming, and the input handlers ignore
    /// presses. It is true from Start until the first turn begins, and becomes true again after a
    /// shot or a disconnect.
    /// </summary>
    bool waitandwatch;
    public int playerturnvel;
    /// <summary>
    /// How many team names have been registered so far. The count decides which slot, 1 to 3, the
    /// next name fills; a fourth name is ignored.
    /// </summary>
    int playrcountA, playrcountB;
    bool teamready;
    public string teamAname, teamBname;
    OnJoinedInstantiate onjoin;
    /// <summary>
    /// Turn controls, shown only on the client whose team is acting.
    /// </summary>
    public List<GameObject> turnobject = new List<GameObject>();
    /// <summary>
    /// Activated at the start of Start.
    /// </summary>
    public List<GameObject> playersilectionlist = new List<GameObject>();



     /// <summary>
     /// All three sources take the "musicvol" preference, defaulting to 1. The loading image stays
     /// up until twoplayerconected runs.
     /// </summary>
     void Awake()
    {
        gamewin.volume = PlayerPrefs.GetFloat("musicvol", 1);
        gamelose.volume = PlayerPrefs.GetFloat("musicvol", 1);
        gamemusic.volume = PlayerPrefs.GetFloat("musicvol", 1);
        levelselection.gameObject.SetActive(false);
        Loadingimg.gameObject.SetActive(true);
    }

    /// <summary>
    /// Photon callback. playerWhoIsIt takes the local actor ID; the rest of the class treats ID 1
    /// as team A and ID 2 as team B.
    /// </summary>
    public void OnJoinedRoom()
    {
        ScenePhotonView = GetComponent<PhotonView>();
        playerWhoIsIt = PhotonNetwork.player.ID;
        // Only a client that sees two players in the room sends this, which is normally the one
        // that joined second.
        if (PhotonNetwork.playerList.Length == 2)
        {
            ScenePhotonView.RPC("twoplayerconected", PhotonTargets.All);
        }

    }
    /// <summary>
    /// Each client broadcasts its saved "Teamname" preference into the slot for its own team.
    /// </summary>
    public void getteamname()
    {
        if (playerWhoIsIt == 1)
        {
            string teamname = PlayerPrefs.GetString("Teamname");
            ScenePhotonView.RPC("updatenameAteam", PhotonTargets.All, teamname);

        }
        else
        {
            string teamname = PlayerPrefs.GetString("Teamname");
            ScenePhotonView.RPC("updatenameBteam", PhotonTargets.All, teamname);
        }
    }
    [PunRPC]
    public void twoplayerconected()
    {
        // Runs on both clients and removes the waiting screen.
        if (readystage == false)
            readystage = true;
        Loadingimg.gameObject.SetActive(false);
    }
    [PunRPC]
    public void updatenameAteam(string teamname)
    {
        teamAname = teamname;
    }
    [PunRPC]
    public void updatenameBteam(string teamname)
    {
        teamBname = teamname;
    }

    
    [PunRPC]
    public void playerreste()
    {
    }

    /// <summary>
    /// Only player 1 gets the stage chooser; player 2 keeps the loading image until the match
    /// starts.
    /// </summary>
    public void playersilecover()
    {
        if (playerWhoIsIt == 1)
        {
            levelselection.gameObject.SetActive(true);

        }
        else
        {
            Loadingimg.gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// Destroys the chooser and broadcasts the chosen stage name so that every client builds the
    /// same stage.
    /// </summary>
    public void levelselct(string stagen)
    {
        Loadingimg.gameObject.SetActive(true);
        Destroy(levelselection);
        ScenePhotonView.RPC("addstage", PhotonTargets.All, stagen);
    }

    void Start()
    {
        for (int i = 0; i < playersilectionlist.Count; i++)
        {
            playersilectionlist[i].SetActive(true);
        }
        // Requires an object named "_GM" with OnJoinedInstantiate; addstage later calls it.
        onjoin = GameObject.Find("_GM").GetComponent<OnJoinedInstantiate>();

        // myplayer has not been assigned yet at this point, so shooter stays null until efect sets
        // it.
        shooter = myplayer;
        timertext.text = "TIME: " + Mathf.Round(seconds);
        // Keeps the timer and inputs frozen until stargamer calls the first nexttrn.
        waitandwatch = true;
       

    }
    /// <summary>
    /// Loads the stage prefab by name from Resources, spawns it at stageplace, registers it for
    /// parallax, then passes the stage name to OnJoinedInstantiate.
    /// </summary>
    [PunRPC]
    public void addstage(string stagename)
    {
        localstage = stagename;
        GameObject Stage = Resources.Load(localstage) as GameObject;
        Instantiate(Stage, stageplace.position, stageplace.rotation);
        addperalax(Stage);
        onjoin.myonjoinRoom(stagename);
    }
    /// <summary>
    /// Instantiate names the copy after the prefab with "(Clone)" added, for example
    /// "forest(Clone)". This method finds that scene instance, not the prefab, and hands it to the
    /// parelexing component on "Main Camera".
    /// </summary>
    void addperalax(GameObject stage)
    {
        peralex = GameObject.Find("Main Camera").GetComponent<parelexing>();
        string stagenam = stage.name + "(Clone)";
        stage = GameObject.Find(stagenam);
        peralex.addperalex(stage); 
        
    }

    public void secplayerreay()     // function for after the player is connected for the first time check if it second player if it is both player get active
    {
        // Every client counts these RPCs in playerredybool. Once both clients have called this,
        // each one has received two RPCs and starts setup.
        ScenePhotonView.RPC("playerredybool", PhotonTargets.All);
    }
    [PunRPC]
    public void playerredybool()
    {
        if (teamoneready==false) 
        {
            teamoneready = true;
        }
        else 
        {

             readycountforall();
        }
    }
    [PunRPC]
    public void readycountforall()
    {
        // Only player 1 holds the team A names, so only player 1 sends them.
        if (playerWhoIsIt == 1) 
        {
            ScenePhotonView.RPC("namupdatsA", PhotonTargets.All, Ateamlocal1player,Ateamlocal2player,Ateamlocal3player);
        }
        // addplayer waits 5 seconds and stargamer waits 7, so both teams are registered before the
        // first nexttrn runs.
        StartCoroutine(addplayer());
        StartCoroutine(stargamer());
    }

    /// <summary>
    /// Local only. "(Clone)" is added so the name matches the instantiated object. Calls after the
    /// third are counted but store nothing.
    /// </summary>
    public void onjoinnameupdateA(string playrname)
    {
        playrcountA++;
        if(playrcountA==1)
        {
            Ateamlocal1player = playrname+"(Clone)";
        }
        else if (playrcountA == 2)
        {
            Ateamlocal2player = playrname + "(Clone)";
        }
        else if (playrcountA == 3)
        {
            Ateamlocal3player = playrname + "(Clone)";
        }
    }
    [PunRPC]
    public void namupdatsA(string playrname1, string playrname2, string playrname3)
    {
        Debug.Log(playrname1+"  p1" + playrname2 +" p2"+ playrname3+" p3");
            // These names already end in "(Clone)" because onjoinnameupdateA added it before
            // player 1 sent them.
            Ateam1player = playrname1;
            Ateam2player = playrname2;
            Ateam3player = playrname3;
    }

    public void nameupdateB(string playrname)
    {
        // Unlike team A, team B names are broadcast one at a time, and each client places them by
        // arrival order.
        ScenePhotonView.RPC("namupdatsB", PhotonTargets.All, playrname);
    }
    [PunRPC]
    public void namupdatsB(string playrname)
    {
        playrcountB++;
        if (playrcountB == 1)
        {
            Bteam1player = playrname+"(Clone)";
        }
        else if (playrcountB == 2)
        {
            Bteam2player = playrname + "(Clone)";
        }
        else if (playrcountB == 3)
        {
            Bteam3player = playrname + "(Clone)";
        }

    }
    /// <summary>
    /// Removes the loading image by its scene name, starts the first turn, then sets gamestart.
    /// </summary>
    IEnumerator stargamer()
    {
        yield return new WaitForSeconds(7);
        GameObject Loadingimg = GameObject.Find("loadingimg");
        Destroy(Loadingimg);
        nexttrn();
         gamestart = true;
    }
    IEnumerator addplayer()
    {
        yield return new WaitForSeconds(5);
        addAplayer();
        addBplayer();
        // Assumes exactly two players are in the room; the order of playerList decides which name
        // goes in which field.
        player1name = PhotonNetwork.playerList[0].name;
        player2name = PhotonNetwork.playerList[1].name;
    }
    public void addAplayer()
    {
        Debug.Log("inside the name chenge");
        // Runs only while the list is empty, so a repeated call does not add the team twice.
        if (teamAList.Count == 0)
        {
            // GameObject.Find returns null when no object has that name, so all three characters
            // must exist before the 5-second delay ends.
            GameObject childA1 = GameObject.Find(Ateam1player);
            Debug.Log("childA1" + childA1);
             Playerscreept = childA1.GetComponent<playerscreept>();
            Playerscreept.plheltbar = GameObject.Find("pl1heltbar").GetComponent<Image>();
            // The new name, such as "teamAplayer1", is what deadtheplayer matches against when
            // Killplayer reports a death.
            childA1.name = "teamAplayer1";
            teamAList.Add(childA1);

           
            GameObject childA2 = GameObject.Find(Ateam2player);
            Playerscreept = childA2.GetComponent<playerscreept>();
          Playerscreept.plheltbar = GameObject.Find("pl2heltbar").GetComponent<Image>();
            childA2.name = "teamAplayer2";
            teamAList.Add(childA2);

            GameObject childA3 = GameObject.Find(Ateam3player);
            Playerscreept = childA3.GetComponent<playerscreept>();
            Playerscreept.plheltbar = GameObject.Find("pl3heltbar").GetComponent<Image>();
            childA3.name = "teamAplayer3";
            teamAList.Add(childA3);
        }
    }

    public void addBplayer()
    {
        Debug.Log("inside the name chenge");
        if (teamBList.Count == 0)
        {
            GameObject ChilB1 = GameObject.Find(Bteam1player);
            Playerscreept = ChilB1.GetComponent<playerscreept>();
            Playerscreept.plheltbar = GameObject.Find("t2pl1heltbar").GetComponent<Image>();
            playercntrol = ChilB1.GetComponent<sPlatformerCharacter2D>();
            // Team B characters are flipped once at registration.
            playercntrol.Flip();
            ChilB1.name = "teamBplayer1";
            teamBList.Add(ChilB1);

            GameObject ChilB2 = GameObject.Find(Bteam2player);
            Playerscreept = ChilB2.GetComponent<playerscreept>();
            Playerscreept.plheltbar = GameObject.Find("t2pl2heltbar").GetComponent<Image>();
            playercntrol = ChilB2.GetComponent<sPlatformerCharacter2D>();
            playercntrol.Flip();
            ChilB2.name = "teamBplayer2";
            teamBList.Add(ChilB2);

            GameObject ChilB3 = GameObject.Find(Bteam3player);
            Playerscreept = ChilB3.GetComponent<playerscreept>();
            Playerscreept.plheltbar = GameObject.Find("t2pl3heltbar").GetComponent<Image>();
            playercntrol = ChilB3.GetComponent<sPlatformerCharacter2D>();
            playercntrol.Flip();
            ChilB3.name = "teamBplayer3";
            teamBList.Add(ChilB3);
           
        }
    }
    public int playerWhoIsIt;
    /// <summary>
    /// Broadcast, so every client removes the same character and keeps its member counts equal.
    /// </summary>
    public void Killplayer(string deadplayer)
    {
        ScenePhotonView.RPC("deadtheplayer", PhotonTargets.All, deadplayer);
    }
    [PunRPC]
    public void deadtheplayer(string deadplayer)
    {
        // Matches the renamed objects, such as "teamBplayer2". The bar is emptied before the
        // object is destroyed. RemoveAt shifts later entries down, so the next turn index can land
        // on a different character.
        for (int i = 0; i < teamAList.Count; i++)
        {
            if (teamAList[i].name == deadplayer)
            {
                teamAList[i].GetComponent<playerscreept>().plheltbar.fillAmount = 0;
                Destroy(teamAList[i]);
                teamAList.RemoveAt(i);
                TeamAmemburs--;
            }
        }
        for (int j = 0; j < teamBList.Count; j++)
        {
            if (teamBList[j].name == deadplayer)
            {
                teamBList[j].GetComponent<playerscreept>().plheltbar.fillAmount = 0;
                Destroy(teamBList[j]);
                teamBList.RemoveAt(j);
                TeamBmemburs--;
            }
        }
    }
    /// <summary>
    /// Clears per-turn state, then either ends the match or hands the turn to the other team.
    /// teamAturn starts false, so the first call picks team B with Bturnno 1, the next picks team A
    /// with Aturnno 1, and the one after that picks team B with Bturnno 2.
    /// </summary>
    public void nexttrn() 
    {
        counting++;
        Debug.Log("aaaaaaaaaacounting" + counting);
        if (pwrbtnchk)
            pwrbtnchk = false;
        weaponnumber = 1;
        seconds = 30;
        waitandwatch = true;
        Debug.Log("innnn nexttearn-----");
        // Removes the aim arrow left over from the previous turn.
        if (arowsho)
            Destroy(arowsho.gameObject, 0.02f);
        // Team A is checked first. Player 1 owns team A, so an empty team A means player 1 loses
        // and player 2 wins.
        if (TeamAmemburs <= 0)
        {
            gamemusic.Stop();
            winnbg.gameObject.SetActive(true);
            Debug.Log("Teame B winnnnnnnnnn");
            if (playerWhoIsIt==1) 
            {
                winertext.text = "YOU LOSE";
                gamelose.Play();
                winertext.gameObject.SetActive(true);
                winercomptext.text = " ";
                winercomptext.gameObject.SetActive(true);
            }
            else
            {
                winertext.text = "YOU WIN";
                gamewin.Play();

                winertext.gameObject.SetActive(true);
                winercomptext.text = "You Killed Them All ";
                winercomptext.gameObject.SetActive(true);
            }
            StartCoroutine(backtomainmenu());
        }
        else if (TeamBmemburs <= 0)
        {
            gamemusic.Stop();
            winnbg.gameObject.SetActive(true);
            Debug.Log("Teame A winnnnnnnnnn");
            if (playerWhoIsIt == 1)
            {
                winertext.text = "YOU WIN";
                gamewin.Play();

                winertext.gameObject.SetActive(true);
                winercomptext.text = "You Killed Them All ";
                winercomptext.gameObject.SetActive(true);
            }
            else
            {
                winertext.text = "YOU LOSE";
                gamelose.Play();
                winertext.gameObject.SetActive(true);
                winercomptext.text = " ";
                winercomptext.gameObject.SetActive(true);
            }
            StartCoroutine(backtomainmenu());
        }
        else
        {
            // Every character's sPlayerdata is disabled and the turn controls are hidden; then
            // only the owning client enables them for the acting character.
            for (int i = 0; i < teamAList.Count; i++)
            {
                teamAList[i].GetComponent<sPlayerdata>().enabled = false;
            }

            for (int i = 0; i < teamBList.Count; i++)
            {
                teamBList[i].GetComponent<sPlayerdata>().enabled = false;
            }
            for (int i = 0; i < turnobject.Count; i++)
            {
                turnobject[i].gameObject.SetActive(false);
            }
            if (teamAturn)
            {
                teamAturn = false;
                Aturnno++;
                // Wraps to 0 once past the end. For example, with two members left, index 2
                // becomes 0.
                if (Aturnno >= teamAList.Count)
                {
                    Aturnno = 0;
                }
                for (int i = 0; i < teamAList.Count; i++)
                {
                    if (i == Aturnno)
                    {
                        Debug.Log("tuarn A Aturnno-- " + Aturnno + "player name -- " + teamAList[i]);
                        // Both clients set myplayer, gunM and firepoint, so the broadcast efect
                        // fires from the same character everywhere. Only the owner gets input.
                        if (playerWhoIsIt == 1)
                        {
                            teamAList[i].GetComponent<sPlayerdata>().enabled = true;
                            for (int j = 0; j < turnobject.Count; j++)
                            {
                                turnobject[j].gameObject.SetActive(true);
                            }
                        }
                        myplayer = teamAList[i];
                        Hand = myplayer.transform.FindChild("hand").transform;
                        weaponnumber = 1;
                        // Each turn starts with the canon shown and the laser gun hidden, which
                        // matches weaponnumber 1.
                        Hand.transform.FindChild("canon").gameObject.SetActive(true);
                        Hand.transform.FindChild("lesergun").gameObject.SetActive(false);
                        gunM = Hand.transform.FindChild("canon").transform;
                        firepoint = gunM.transform.FindChild("FirePoint");
                        if (firepoint == null)
                        {
                            Debug.Log("nofire point ");
                        }
                    }
                }
            }
            else
            {
                teamAturn = true;
                Bturnno++;
                if (Bturnno >= teamBList.Count)
                {
                    Bturnno = 0;
                }
                for (int i = 0; i < teamBList.Count; i++)
                {
                    if (i == Bturnno)
                    {
                        Debug.Log("tuarn B Bturnno-- " + Bturnno + "player name -- " + teamBList[i]);
                        if (playerWhoIsIt == 2)
                        {
                            teamBList[i].GetComponent<sPlayerdata>().enabled = true;
                            for (int j = 0; j < turnobject.Count; j++)
                            {
                                turnobject[j].gameObject.SetActive(true);
                            }
                            
                        }
                        myplayer = teamBList[i];
                        Hand = myplayer.transform.FindChild("hand").transform;
                         Hand.transform.FindChild("canon").gameObject.SetActive(true);
                        Hand.transform.FindChild("lesergun").gameObject.SetActive(false);
                        gunM = Hand.transform.FindChild("canon").transform;
                        firepoint = gunM.transform.FindChild("FirePoint");
                        myplayer = teamBList[i];
                        if (firepoint == null)
                        {
                            Debug.Log("nofire point ");
                        }
                    }
                }
            }
            // Unfreezes the timer and inputs for the new turn.
            waitandwatch = false;
        }
    }

    /// <summary>
    /// Whenever the other player leaves, the remaining client is declared the winner and returns to
    /// the menu.
    /// </summary>
    public void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        Debug.Log("Player Disconnected " + player.name);
        gamemusic.Stop();
        winnbg.gameObject.SetActive(true);
        waitandwatch = true ;

        winertext.text = "YOU WIN";
        gamewin.Play();
        winertext.gameObject.SetActive(true);
        winercomptext.text = "other player left the game ";
        winercomptext.gameObject.SetActive(true);
        StartCoroutine(backtomainmenu());


    }

    void Update()//oncall proccecing
    {
        if (!waitandwatch)
        {
            // Each client runs its own timer. Below 0, nexttrn resets seconds to 30, so the turn
            // passes only once.
            seconds -= Time.deltaTime;
            if(seconds<0)
                nexttrn();
            
            else
                timertext.text = "TIME: " + Mathf.Round(seconds);
        }
        if (!waitandwatch)
        {
            pawrsoot.fillAmount = pawrgen;
            if (pwrbtnchk == true)
            {
                // The step is per frame, not scaled by time, so a full sweep from 0 to 1 takes
                // about 50 frames, and its speed depends on frame rate.
                float step = 0.02f;
                if (pawremtr)
                {
                    pawrgen = pawrgen + step;
                    if (pawrgen >= 1.0f)
                    {
                        pawremtr = false;

                    }
                }
                else
                {
                    pawrgen = pawrgen - step;
                    if (pawrgen <= 0.0f)
                    {
                        pawremtr = true;

                    }

                }
            }
            if (anglmousepress)
            {
                Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - myplayer.transform.position;
                difference.Normalize();

                // Angle from the player to the cursor in degrees. A cursor straight above gives
                // 90, and one to the left gives 180.
                float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;


                GameObject hands = myplayer.transform.FindChild("hand").gameObject;

                hands.transform.rotation = Quaternion.Euler(0, 0, rotationZ);

                // The arrow is created once per aim and parented to firepoint, so it follows the
                // hand's rotation. Weapon changes and nexttrn destroy it.
                if (arowsho == null)
                {

                    
                    firepoint = gunM.transform.FindChild("FirePoint");
                    arowsho = (Transform)Instantiate(targetarow, firepoint.position, firepoint.rotation);
                }
                arowsho.parent = firepoint;
            }
        }
    }

    /// <summary>
    /// Aim press and release are ignored while waitandwatch is true.
    /// </summary>
    public void mausetracon()
    {
        if (waitandwatch == false)
            anglmousepress = true;
    }
    public void mausetracof()
    {
        if (waitandwatch == false)
            anglmousepress = false;
    }
    public void pwrbtnpress()
    {
        if (waitandwatch == false)
            pwrbtnchk = true;
    }
    /// <summary>
    /// If the timer has already run out, releasing keeps the power charging instead of firing.
    /// Otherwise, the freeze RPC goes out first so that every client stops its timer, then the
    /// power is sent, then the shot.
    /// </summary>
    public void pwrbtnrelese()
    {
        if (waitandwatch == false)
        {
            if (seconds <= 0f)
                pwrbtnchk = true;
            else
            {
                ScenePhotonView.RPC("waitandwatchfunction", PhotonTargets.All);
                pwrbtnchk = false;
                isready = false;
                ScenePhotonView.RPC("buletspeedset", PhotonTargets.All, pawrgen);
                Debug.Log("11111111111111");
                allplerrest = 0;
                shoot();

            }
        }

    }
    /// <summary>
    /// The aim arrow is destroyed because gunM changes. Only weaponnumber is broadcast, so efect on
    /// every client picks the same projectile, while the hand swap is local.
    /// </summary>
    public void canonsilect()
    {
        if (arowsho)
            Destroy(arowsho.gameObject, 0.02f);
        weaponnumber = 1;
        ScenePhotonView.RPC("waponchange", PhotonTargets.All, weaponnumber);

        Hand.transform.FindChild("canon").gameObject.SetActive(true);
        Hand.transform.FindChild("lesergun").gameObject.SetActive(false);
        Hand.transform.FindChild("launcher").gameObject.SetActive(false);
        gunM = Hand.transform.FindChild("canon").transform;
    }
    public void lesergunsilect()
    {
        if (arowsho)
            Destroy(arowsho.gameObject, 0.02f);
        weaponnumber = 2;
        ScenePhotonView.RPC("waponchange", PhotonTargets.All, weaponnumber);

        Hand.transform.FindChild("canon").gameObject.SetActive(false);
        Hand.transform.FindChild("lesergun").gameObject.SetActive(true);
        Hand.transform.FindChild("launcher").gameObject.SetActive(false);
        gunM = Hand.transform.FindChild("lesergun").transform;
    }
    public void rocketlauncher()
    {
        if (arowsho)
            Destroy(arowsho.gameObject, 0.02f);
        weaponnumber = 3;
        ScenePhotonView.RPC("waponchange", PhotonTargets.All, weaponnumber);

        Hand.transform.FindChild("canon").gameObject.SetActive(false);
        Hand.transform.FindChild("lesergun").gameObject.SetActive(false);
        Hand.transform.FindChild("launcher").gameObject.SetActive(true);
        gunM = Hand.transform.FindChild("launcher").transform;
    }
    [PunRPC]
    public void waponchange(int waponnum)
    {
        weaponnumber = waponnum;

    }
    [PunRPC]
    public void buletspeedset(float pawr)
    {
        // Every client stores the shot power under the "boletpawer" preference.
        PlayerPrefs.SetFloat("boletpawer", pawr);

    }
    public void shoot()
    {
        Debug.Log("222222222");

        ScenePhotonView.RPC("efect", PhotonTargets.All);
    }
    /// <summary>
    /// Runs on every client. Note the mapping: weapon 2 (lesergun) fires missilobj, and weapon 3
    /// (launcher) fires bottellobj. An unknown number falls back to buletobj.
    /// </summary>
    [PunRPC]
    public void efect()
    {
        shooter = myplayer;
        Debug.Log("333333333333");
        firepoint = gunM.transform.FindChild("FirePoint");
        Transform bullets = buletobj;
        if (weaponnumber == 1)
        {
            bullets = buletobj;
        }
        else if (weaponnumber == 2)
        {
            bullets = missilobj;
        }
        else if (weaponnumber == 3)
        {
            bullets = bottellobj;
        }
        Instantiate(bullets, firepoint.position, firepoint.rotation);
        Transform flash = (Transform)Instantiate(musalflashpreefab, firepoint.position, firepoint.rotation);
        flash.parent = firepoint;
        // The muzzle flash lasts only 0.02 seconds.
        Destroy(flash.gameObject, 0.02f);
        StartCoroutine(nextplayer());
    }
    /// <summary>
    /// Waits 3 seconds after the shot before passing the turn, and each client advances its own
    /// turn.
    /// </summary>
    IEnumerator nextplayer()
    {
        Debug.Log("444444444");
        yield return new WaitForSeconds(3);
        allplerrest++;

        nexttrn();
    }
    [PunRPC]
    public void waitandwatchfunction()
    {
        waitandwatch = true;
    }
    /// <summary>
    /// A value of 1 ends the current turn at once; any other value does nothing.
    /// </summary>
    public void TaggedPlayers(int plervelue)
    {
        Debug.Log("55555555");
        if (plervelue == 1)
        {
            nexttrn();
        }
    }
    IEnumerator backtomainmenu()
    {
        // Leaves the result on screen for 4 seconds before leaving.
        yield return new WaitForSeconds(4);
            DisconnectFromRoom();
            Application.LoadLevel(menmenuSceen);
    }

    public void gotostore()
    {
        DisconnectFromRoom();
        Application.LoadLevel(stores);
    }
    /// <summary>
    /// Leaves the room, disconnects, and turns offline mode off before a scene change.
    /// </summary>
    private void DisconnectFromRoom()
    {
        Debug.Log("DisconnectFromRoom()");
        PhotonNetwork.LeaveRoom();
        PhotonNetwork.Disconnect();
        PhotonNetwork.offlineMode = false;
    }
}
