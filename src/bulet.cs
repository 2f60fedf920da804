/*
 * Moves a fired bullet. Start sets the sound volume, scales the saved power by 800, pushes the
 * body once along its right axis and starts a seven-second timer that explodes it. On trigger
 * contact it moves once between the portals, explodes on a platform or on a player whose name
 * differs from the shooter's, and only plays a sound on a jumper.
 */
using UnityEngine;
using System.Collections;

public class bulet : MonoBehaviour {
	private static PhotonView buletveu;
	public GameObject explosionPrefab;
	private bool playerready;
	private float redytime;
	private gamemaneger Gamemaneger;
	public AudioSource bouncesound;
	private GameObject Mportelred;
	private GameObject Mportelblue;
	public float speed = 10;
	private bool portehit;
	// Use this for initialization
	public void Start () {
		Gamemaneger=GameObject.Find("_GM").GetComponent<gamemaneger>();
		bouncesound.volume=PlayerPrefs.GetFloat("sfxvol", 1);
		
		
		
		redytime = 0;
		playerready = false;
		buletveu=gameObject.GetComponent<PhotonView>();
		// GetFloat with no default returns 0 when the key is missing, which leaves the bullet with
		// no initial push.
		speed =PlayerPrefs.GetFloat("boletpawer");
		
		speed = speed * 800;
		
		gameObject.GetComponent<Rigidbody2D> ().AddForce (transform.right * speed);
		StartCoroutine (destroytime ());
		
		
	}
	
	// Update is called once per frame
	void Update () {
		redytime++;
		if (redytime == 0.1f) {
			playerready = true;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "portelblue" && !portehit) {
			portehit=true;
			Mportelred=GameObject.FindWithTag("portelred");
			
			transform.position = new Vector3(Mportelred.transform.position.x,Mportelred.transform.position.y, Mportelred.transform.position.z);
			
			
			
		}
		if (other.tag == "portelred" && !portehit) {
			portehit=true;
			Mportelblue=GameObject.FindWithTag("portelblue");
			transform.position = new Vector3(Mportelblue.transform.position.x,Mportelblue.transform.position.y, Mportelblue.transform.position.z);
			
			
			
			
			
			
		}
		
		if (other.tag == "platform") {
			destroebuletall();
			Instantiate(explosionPrefab, gameObject.transform.position, Quaternion.identity);
			
			
			
			
		}
		// Comparing names with the shooter recorded on the game manager keeps the bullet from
		// exploding on the player who fired it.
		if (other.tag == "Player" && other.name != Gamemaneger.shooter.name) {
			
			destroebuletall();
			Instantiate(explosionPrefab, gameObject.transform.position, Quaternion.identity);
		}
		if (other.tag == "jumper") {
			bouncesound.Play();
			
			
		}
	}
	
	
	
	IEnumerator destroytime() {
		yield return new WaitForSeconds(7);
		// Destroy takes effect after the current frame, so the explosion can still be placed at
		// this object's position.
		destroebuletall();
		Instantiate(explosionPrefab, gameObject.transform.position, Quaternion.identity);
		
		
	}
	
	
	public void destroebuletall(){
		Destroy (gameObject);
		
		
	}
}
