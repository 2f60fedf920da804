/*
 * Projectile that flies along its local right axis for two seconds and then explodes. Hitting a
 * platform explodes it at once. Hitting a dummy also removes the dummy and tells the manager on
 * _GM to score and add a dummy.
 */
using UnityEngine;
using System.Collections;

public class sMissileMove : MonoBehaviour {


    public float speed = 10f;
    static PhotonView buletveu;
    bool playerready;
    public GameObject explosionPrefab;
    float redytime;
    sgamemaneger Gamemaneger;
    GameObject Mportelred;
    GameObject Mportelblue;
    bool portehit;
    public AudioSource bouncesound;

    void Awake()
    {
        // The bounce sound follows the saved effects volume, and plays at full volume when none is
        // saved.
        bouncesound.volume = PlayerPrefs.GetFloat("sfxvol", 1);
    }

    void Start(){
        Gamemaneger = GameObject.Find("_GM").GetComponent<sgamemaneger>();
        redytime = 0;		
        playerready = false;
        buletveu = GetComponent<PhotonView>();
		// Speed is 13 times the saved boletpawer value; e.g. 0.5 gives 6.5 units per second, and a
		// value never saved reads 0, so the missile stays put.
		speed = PlayerPrefs.GetFloat("boletpawer");
        speed = speed * 13;
        transform.GetChild(0).GetComponent<ParticleEmitter>().emit = true;
        StartCoroutine("destroytime");
    }

    void FixedUpdate()
    {
        redytime = redytime + 1;
        if(redytime == 0.3f){
            playerready = true;
        }
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the missile covers speed
        // units per second.
        transform.Translate(Vector3.right * Time.deltaTime * speed);
    }
    // collision 

    void OnTriggerEnter2D(Collider2D other){
        if (other.tag == "platform")
        {
            destroebuletall();
            Instantiate(explosionPrefab, this.gameObject.transform.position, Quaternion.identity);
        }
        if (other.tag == "dummy")
        {
            Debug.Log("jumper");
            destroebuletall();
            Gamemaneger.adscore();
            Destroy(other.gameObject);
            Gamemaneger.adddummy();
            Instantiate(explosionPrefab, this.gameObject.transform.position, Quaternion.identity);
        }



    }

    IEnumerator destroytime(){
        yield return new WaitForSeconds(2.0f);
        destroebuletall();
        Instantiate(explosionPrefab, this.gameObject.transform.position, Quaternion.identity);

    }
	public void destroebuletall(){
		Destroy(gameObject);
	}
}
