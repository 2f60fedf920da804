/*
 * Keeps the player's health and health bar in step: Health starts at 1 and DamagePlayer subtracts
 * from it and sets the bar fill to match. Falling to or below fallBoundary costs 2 per frame, and
 * touching a "bomblast" trigger costs 0.2 with a 2-second cooldown.
 */
using UnityEngine;
using System.Collections;

public class splayerscreept : MonoBehaviour
{

    public Transform player;       //ตัวผู้เล่น
    public UnityEngine.UI.Image plheltbar;
    public float Health = 1f;
    bool pawerlos=true;
	
	public float fallBoundary = -0.2f;
    
    void Update()
    {
		// Applied on every frame the player stays below the boundary; Health is not clamped, so it
		// goes negative.
		if (transform.position.y <= fallBoundary)
			DamagePlayer(2);
        
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "bomblast" && pawerlos == true)
        {
            // The flag is cleared before damage so further blasts within 2 seconds are ignored
            // until loospawertimer restores it.
            pawerlos = false;
            StartCoroutine("loospawertimer");
            DamagePlayer(.2f);
        }
    }

    IEnumerator loospawertimer()
    {
        yield return new WaitForSeconds(2);
        pawerlos = true;
    }
    public void DamagePlayer(float damage)
    {
        Health -= damage;
        // Fill follows Health directly, 1 being a full bar.
        plheltbar.fillAmount = Health;
        Debug.Log("player name----" + gameObject.name);
    }
}
