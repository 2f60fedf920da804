/*
 * Runs one player's shooting: Awake spawns a dummy at a random x and resets the score text, Start
 * locates the hand, cannon and FirePoint children. While the power button is held, Update swings
 * pawrgen up and down between 0 and 1 and shows it on pawrsoot; while the angle button is held, it
 * turns the hand toward the mouse and attaches an aim marker to FirePoint. Releasing power fires
 * the projectile chosen by weaponnumber with force scaled by pawrgen. The weapon select methods
 * switch which gun child is active and repoint gunM, which efect then reads. Input handlers and
 * Update do nothing while waitandwatch is true.
 */
using UnityEngine;
 
public class sgamemaneger : MonoBehaviour
{
    public float xvelu;
    private GameObject cloneballoon;
    public float xvel;
    public float yvel;
    private Transform arowsho;        //การยิง
    public GameObject myplayer;       //ผู้เล่น
    private Vector3 frwd;

    public GameObject dummy;
    
    public GameObject angelbtn;     //ปุ่มเลียงมุม
    public GameObject shootbtn;     //ยิง
    private bool anglmousepress;
    private float angl;                  //มุม
    private Transform firepoint;      //จุดที่ยิง

    public Transform targetarow;      //ตัวเต็งฟ้า หาจุดตกกระทบ

    private bool pwrbtnchk;                //เช็คว่ากดปุ่มคาย้
    public Transform buletobj;        //ลูประสุน
    public Transform missilobj;       //ขีปนาวุธ
    public Transform bottellobj;
    public float pawrgen;             //พลัง
    private bool pawremtr;            //เช็ก กระสุน เข้มแหลว
    public UnityEngine.UI.Image pawrsoot;
    public int weaponnumber=1;
    public int score;
    public Transform musalflashpreefab;
    public bool isready;

    bool teamAturn;

    Transform gunM;
    Transform Hand;
    
    static public readonly string menmenuSceen= "mainmenu";
    GameObject kildpler;
    Vector3 positions;
    bool waitandwatch;
    public UnityEngine.UI.Text timertext;

    void Awake()
    {
        // Runs before Start; with score 0 the appended "0" makes the text read "TIME: 00".
        adddummy();
		score=0;
		timertext.text = "TIME: "+ score+"0";
    }


    void Start()
    {
        waitandwatch = false;
        
        // Children are found by name, hand then canon then FirePoint; a missing child throws here.
        // The cannon matches the default weaponnumber of 1.
        Hand = myplayer.transform.FindChild("hand").transform;
        gunM = Hand.transform.FindChild("canon").transform;
        firepoint = gunM.transform.FindChild("FirePoint").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Everything below, meter and aiming, is frozen while waitandwatch is true.
        if (!waitandwatch)
        {
            pawrsoot.fillAmount = pawrgen;//ใส่ค่า สีให้กับ imgage
            if (pwrbtnchk)
            {
                if (pawremtr)
                {
                    // Power moves 0.01 per frame and turns at the ends, so one sweep from 0 to 1
                    // takes about 100 frames and can overshoot slightly past 1 or below 0.
                    pawrgen += 0.01f;
                    if (pawrgen >= 1)
                    {
                        pawremtr = false;
                    }

                }
                else
                {
                    pawrgen -= 0.01f;
                    if (pawrgen <= 0)
                    {
                        pawremtr = true;
                    }
                }
				// Saved under "boletpawer" on every frame the button is held.
				PlayerPrefs.SetFloat("boletpawer", pawrgen);
            }
            else
            {

            }

            //หมุนปืน
            if (anglmousepress)
            {
                // Direction from player to mouse in world space; Atan2 turns it into degrees in
                // (-180, 180], e.g. a mouse straight above gives 90.
                Vector3 diffrent = Camera.main.ScreenToWorldPoint(Input.mousePosition) - myplayer.transform.position;
                diffrent.Normalize();
                float rot_z = Mathf.Atan2(diffrent.y, diffrent.x) * Mathf.Rad2Deg;
                GameObject gunez = myplayer.transform.FindChild("hand").gameObject;
                // Only the z angle is set, so the hand turns in the 2D plane.
                gunez.transform.rotation = Quaternion.Euler(0f, 0f, rot_z);
                angl = rot_z;
                //เส้นการยิง
                if (arowsho == null)
                {
                    // The marker is made once and parented to FirePoint so it turns with the gun;
                    // weapon selection destroys it so the next aim recreates it on the new gun.
                    firepoint = gunM.transform.FindChild("FirePoint").transform;
                    arowsho = Instantiate(targetarow, firepoint.position, firepoint.rotation) as Transform;
                }
                arowsho.parent = firepoint;
            }
            else
            {

            }
        }
    }


    public void mausetracon()
    {
        if (!waitandwatch)
        {
            anglmousepress = true;
        }
    }
    public void mausetracof()
    {
        if (!waitandwatch)
        {
            anglmousepress = false;
        }
    }
    public void pwrbtnpress()
    {
        if (!waitandwatch)
        {
            pwrbtnchk = true;
        }
    }

    public void pwrbtnrelese()
    {
        if (!waitandwatch)
        {
            pwrbtnchk = false;          
            // Fires with whatever power the meter shows at release.
            shoot();
        }
    }

    public void backbtn()
    {
        
        Application.LoadLevel(menmenuSceen);
    }
    //silect canon
    public void canonsilect()
    {
        if (arowsho)
        {
            Destroy(arowsho.gameObject, 0.02f);
        }
        // Each selector activates exactly one of the three gun children and points gunM at it, so
        // efect fires from that gun's FirePoint.
        weaponnumber = 1;
        Hand.transform.FindChild("canon").gameObject.SetActive(true);
        Hand.transform.FindChild("lesergun").gameObject.SetActive(false);
        Hand.transform.FindChild("launcher").gameObject.SetActive(false);
         gunM = Hand.transform.FindChild("canon").transform;
    }  
    ////silect lesergun
    public void lesergunsilect()
    {
        if (arowsho)
        {
            Destroy(arowsho.gameObject, 0.02f);
        }
        weaponnumber = 2;
        Hand.transform.FindChild("canon").gameObject.SetActive(false);
        Hand.transform.FindChild("lesergun").gameObject.SetActive(true);
        Hand.transform.FindChild("launcher").gameObject.SetActive(false);
        gunM = Hand.transform.FindChild("lesergun").transform;
    }
    //silect rockrtlauncher
    public void rocketlauncher()
    {
        if (arowsho)
        {
            Destroy(arowsho.gameObject, 0.02f);
        }
        weaponnumber = 3;
        Hand.transform.FindChild("canon").gameObject.SetActive(false);
        Hand.transform.FindChild("lesergun").gameObject.SetActive(false);
        Hand.transform.FindChild("launcher").gameObject.SetActive(true);
        gunM = Hand.transform.FindChild("launcher").transform;
    }

    public void adscore()
    {
		score+=10;
		// Adds 10 per call and shows the raw score, e.g. three calls give "TIME: 30".
		timertext.text = "TIME: "+ score;
    }

    public void adddummy()
    {
        // Random x in the range 2 to 20 at fixed height 6.
        xvelu = Random.Range(2f, 20f);
        positions = new Vector3(xvelu, 6, 0);    //ตำแหน่งเกมอ

        Instantiate(dummy, positions, Quaternion.identity);
    }

    //การยิง
    public void shoot()
    {
        efect();

    }
    public void efect()
    {
        // weaponnumber 2 fires missilobj, 3 fires bottellobj, and 1 or any other value fires
        // buletobj.
        Transform clon = buletobj;
        if (weaponnumber == 1)
        {
            clon = buletobj;
        }
        else if (weaponnumber == 2)
        {
            clon = missilobj;
        }
        else if (weaponnumber == 3)
        {
            clon = bottellobj;
        }
        Hand = myplayer.transform.FindChild("hand").transform;
        firepoint = gunM.transform.FindChild("FirePoint").transform;
        //สร้างกระสุน
        Transform cloneshot = Instantiate(clon, firepoint.position, firepoint.rotation) as Transform;
        //ความเร็วของกระสุน
        cloneshot.gameObject.GetComponent<Rigidbody2D>().AddForce(firepoint.forward * pawrgen * 600);
        //แสงระเบิด
        Transform cloneMF = Instantiate(musalflashpreefab, firepoint.position, firepoint.rotation) as Transform;
        // The flash follows the muzzle and is removed after 0.02 seconds.
        cloneMF.parent = firepoint;
        Destroy(cloneMF.gameObject, 0.02f);
    }
}
