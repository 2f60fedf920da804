/*
 * Tracks a player's health from 1 down and shows it on an Image fill bar. Once health gets low, it
 * asks the game manager found on _GM to kill the player by object name. Each bomb-blast trigger
 * costs 0.2, followed by a two-second window in which further blasts are ignored.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class playerscreept : MonoBehaviour
{
    #region neam space data
    #endregion
    #region public Data
    public float Health = 1;
    public Transform player;
    public gamemaneger GameManeger;
    public Image plheltbar;

    #endregion

    #region private data
    static PhotonView ScenePhotonView;
    bool pawerlos = true;
    public float fallBoundary = -0.2f;

    #endregion

    #region private  function

    void Start()
    {
        GameManeger = GameObject.Find("_GM").GetComponent<gamemaneger>();
        ScenePhotonView = GetComponent<PhotonView>();
    }

    void Update()
    {
    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "bomblast" && pawerlos == true)
        {
            pawerlos = false;
            // StartCoroutine with a string only finds the method if the name matches exactly.
            StartCoroutine("loospawertimer");
            DamagePlayer(.2f);
        }
    }

    IEnumerator loospawertimer()
    {
        yield return new WaitForSeconds(2.0f);
        pawerlos = true;
    }
    #endregion

    #region public function
    public void DamagePlayer(float damage)
    {
        Health -= damage;
        // Health doubles as the fill fraction, with 1 full and 0 empty.
        plheltbar.fillAmount = Health;
        Debug.Log("player name----" + gameObject.name);
        // The player dies at or below 0.2, so starting from 1, the fourth 0.2 hit is fatal. Health is compared
        // in hundredths, since four float subtractions of 0.2 from 1 leave 0.20000003.
        if (Mathf.Round(Health * 100) <= 20)
        {
            GameManeger.Killplayer(gameObject.name);
        }
    }
    #endregion
}
