/*
 * Bullet pushed once along its right axis by a force of 800 times the saved boletpawer and then
 * left to its Rigidbody2D. It passes once through a portal pair, from blue to red or red to blue,
 * and explodes on the first platform it touches. On a dummy it also removes the dummy and calls
 * the score and add-dummy methods on the manager found on _GM. If it hits nothing, it explodes
 * after six seconds.
 */
using UnityEngine;
using System.Collections;

public class sbulet : MonoBehaviour {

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

    void Awake()
    {
        bouncesound.volume = PlayerPrefs.GetFloat("sfxvol", 1);
    }

    public void Start(){
        Gamemaneger = GameObject.Find("_GM").GetComponent<sgamemaneger>();
        redytime = 0;		
        playerready = false;
        buletveu = GetComponent<PhotonView>();
        speed = PlayerPrefs.GetFloat("boletpawer");
        speed = speed * 800;
        // Apply a force in the right of our bullet by its current position, to make it seem like its moving
        gameObject.GetComponent<Rigidbody2D>().AddForce(transform.right * speed);
        StartCoroutine("destroytime");
    }
    void Update()
    {
        redytime = redytime + 1;	
        if(redytime == 0.1f){
            playerready = true;
        }
    }

    // collision 
    void OnTriggerEnter2D(Collider2D other)
    {

        Debug.Log("hitttttt" + other.tag);
        if (other.tag == "portelblue" )
        {
            Debug.Log("platform--------" + other.tag);
            // Only the first portal contact teleports; portehit stays true, so arriving inside the
            // other portal does not send it back.
            if (portehit == false)
            {
                portehit = true;
                Mportelred = GameObject.FindWithTag("portelred");
                transform.position = new Vector3(Mportelred.transform.position.x, Mportelred.transform.position.y, Mportelred.transform.position.z);
            }
        }
        if (other.tag == "portelred" && portehit == false)
        {
            portehit = true;
            Mportelblue = GameObject.FindWithTag("portelblue");
            transform.position = new Vector3(Mportelblue.transform.position.x, Mportelblue.transform.position.y, Mportelblue.transform.position.z);
        }
        if (other.tag == "platform")
        {
            Debug.Log("platform");
            // Unlike the bottle bomb, there is no bounce: the first platform contact ends the
            // bullet.
            destroebuletall();
            Instantiate(explosionPrefab, this.gameObject.transform.position, Quaternion.identity);
        }
        if (other.tag == "dummy")
        {
            Debug.Log("jumper");
            // Destroy is deferred to the end of the frame, so the calls and the explosion position
            // below still work.
            destroebuletall();
            Gamemaneger.adscore();
            Destroy(other.gameObject);
            Gamemaneger.adddummy();
            Instantiate(explosionPrefab, this.gameObject.transform.position, Quaternion.identity);
        }



    }

    IEnumerator destroytime(){
        yield return new WaitForSeconds(6.0f);
        destroebuletall();
        Instantiate(explosionPrefab, this.gameObject.transform.position, Quaternion.identity);

    }
	public void destroebuletall(){
		Destroy(gameObject);
	}
}
