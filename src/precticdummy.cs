/*
 * Mirrors the assigned graphic horizontally once at start by negating its local x scale.
 */
using UnityEngine;

public class precticdummy : MonoBehaviour {
    public Transform playergrafic;
    private Vector3 theScale;



    void Start () {
        theScale = playergrafic.localScale;
        theScale.x *= -1;
        playergrafic.localScale = theScale;

    }
	void Update () {
	
	}
}
