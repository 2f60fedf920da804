/*
 * Thrown bomb pushed once by a force at start and then moved by its Rigidbody2D. Its first
 * platform contact plays a bounce sound and arms it, and the second makes it explode. Touching one
 * colored portal moves it to the other, only once per bomb. A dummy hit scores through the manager
 * on _GM, and after six seconds it explodes regardless.
 */
using UnityEngine;
using System.Collections;

public class sbottelbomb : MonoBehaviour {

    public float speed = 10f;
    static PhotonView buletveu;
    public GameObject explosionPrefab;
    bool playerready;
    float redytime;
    sgamemaneger Gamemaneger;
    GameObject Mportelred;
    GameObject Mportelblue;
    bool portehit;
    public AudioSource bouncesound;
    public bool trigerready;

    void Awake()
    {
        bouncesound.volume = PlayerPrefs.GetFloat("sfxvol", 1);
    }

    public void Start()
    {
        trigerready = false;
        Gamemaneger = GameObject.Find("_GM").GetComponent<sgamemaneger>();
        redytime = 0;
        playerready = false;
        buletveu = GetComponent<PhotonView>();
        speed = PlayerPrefs.GetFloat("boletpawer");
        // The force is 800 times boletpawer, e.g. 0.5 gives 400 along the bomb's right axis; an
        // unsaved value gives 0 and no push.
        speed = speed * 800;
        // Apply a force in the right of our bullet by its current position, to make it seem like its moving
        gameObject.GetComponent<Rigidbody2D>().AddForce(transform.right * speed);
        StartCoroutine("destroytime");
    }
    void Update()
    {
        redytime = redytime + 1;
        if (redytime == 0.1f)
        {
            playerready = true;
        }
    }

    // collision 
    void OnTriggerEnter2D(Collider2D other)
    {

        
        // portehit is never cleared, so after one teleport the exit portal's trigger, and any
        // later portal, is ignored.
        if (other.tag == "portelblue" && !portehit)
        {
            portehit = true;
            Mportelred = GameObject.FindWithTag("portelred");
            transform.position = new Vector3(Mportelred.transform.position.x, Mportelred.transform.position.y, Mportelred.transform.position.z);
        }
        // Since the first block sets portehit, a single contact cannot run both teleports.
        if (other.tag == "portelred" && !portehit)
        {
            portehit = true;
            Mportelblue = GameObject.FindWithTag("portelblue");
            transform.position = new Vector3(Mportelblue.transform.position.x, Mportelblue.transform.position.y, Mportelblue.transform.position.z);
        }
        if (other.tag == "platform")
        {
            // trigerready is reset in Start, so an inspector value has no effect on the first
            // bounce.
            if (trigerready == true)
            {
               
                destroebuletall();
                Instantiate(explosionPrefab, this.gameObject.transform.position, Quaternion.identity);
            }
            else
            {
                bouncesound.Play();
                trigerready = true;
            }
           
        }
        if (other.tag == "dummy")
        {
            destroebuletall();
            Gamemaneger.adscore();
            Destroy(other.gameObject);
            Gamemaneger.adddummy();
            Instantiate(explosionPrefab, this.gameObject.transform.position, Quaternion.identity);
        }
    }

    IEnumerator destroytime()
    {
        yield return new WaitForSeconds(6.0f);
        destroebuletall();
        Instantiate(explosionPrefab, this.gameObject.transform.position, Quaternion.identity);

    }
    public void destroebuletall()
    {
        Destroy(gameObject);
    }
}
