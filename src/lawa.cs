/*
 * Moves upward along its local up axis at speed units per second and, one second after Start,
 * removes itself and leaves explosionPrefab at its position.
 */
using UnityEngine;
using System.Collections;

public class lawa : MonoBehaviour {

    public float speed = 6f;
    static PhotonView buletveu;
    public GameObject explosionPrefab;
    gamemaneger Gamemaneger;

    void Start(){
        Gamemaneger = GameObject.Find("_GM").GetComponent<gamemaneger>();
        buletveu = GetComponent<PhotonView>();
        StartCoroutine("destroytime");
    }
    void Update () {
            transform.Translate(Vector3.up* Time.deltaTime * speed);
    }
    IEnumerator destroytime(){
        yield return new WaitForSeconds(1.0f);
        // Destroy takes effect at the end of the frame, so the explosion still gets this position.
        destroebuletall();
        Instantiate(explosionPrefab, this.gameObject.transform.position, Quaternion.identity);

    }
	public void destroebuletall(){
		Destroy(gameObject);
	}
}
