/*
 * Drives a 2D enemy that walks toward the player inside a distance band and shoots once the player
 * comes close. FixedUpdate picks a horizontal input from the distances and passes it to the
 * character's Move. Inside MinDist it also aims the hand at the player and, if shootready allows,
 * starts the shoot coroutine, which fires through efect after its wait and then re-arms the flag.
 */
using System;
using UnityEngine;
using System.Collections;

namespace UnityStandardAssets._2D
{
	/// <summary>
	/// Awake reads sPlatformerCharacter2D from this object; the attribute guarantees it exists.
	/// </summary>
	[RequireComponent(typeof (sPlatformerCharacter2D))]
	public class aui2d : MonoBehaviour
	{
		private sPlatformerCharacter2D m_Character;
		private bool m_Jump;
		public Transform Player;
		private Transform target;
		public float MoveSpeed = 4;
		public float MaxDist = 10;
		public float MinDist = 5;
		public Transform myhand;
		private float h;
		public gamemaneger Gamemaneger;
		private bool shootready;
		public float firerate;
		public Transform musalflashpreefab;
		public Transform targetarow;
		public LayerMask whattohit;
		public Transform buletobj;
		public float timetofire;
		public Transform firepoint;
		private Transform arowsho;
		public float dameg=10;
		
		
		
		void Awake()
		{
			shootready = true;
			if (firepoint == null) {
				Debug.Log ("nofire point ");
			}
			m_Character = GetComponent<sPlatformerCharacter2D>();
		}
		
		
		private void Update()
		{
			if (!m_Jump)
			{
			}
		}
		public void changetarget(){
		
		}
		
		
		private void FixedUpdate()
		{
			// Read the inputs.
			bool crouch = Input.GetKey(KeyCode.LeftControl);
			// Example with MinDist 5 and MaxDist 10: the enemy at x 8 and the player at x 2 are 6
			// apart, so h becomes -0.3 and the enemy walks left at reduced input. When both x
			// values are equal, neither branch runs and h keeps its last value.
			if (Vector2.Distance (transform.position, Player.position) <= MaxDist && Vector2.Distance (transform.position, Player.position) >= MinDist) {
				
				
				
				
				
				if (transform.position.x > Player.position.x) {
					h=-0.3f;
					
				} else if (transform.position.x < Player.position.x) {
					h=0.3f;
				}
				
			}else {
				
				
				
				
				h=0;
			}
			
			if (Vector2.Distance (transform.position, Player.position) <= MinDist) {
				
				Vector3 diference = Player.transform.position - transform.position;
				diference.Normalize ();
				
				
				// Gives the angle in degrees toward the player. A direction of (0, 1) gives 90,
				// which points the hand straight up.
				float rotz = Mathf.Atan2 (diference.y, diference.x) * Mathf.Rad2Deg;
				myhand.transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, rotz));
				
				if (shootready) {
					// Cleared before the coroutine starts so only one shot is pending; shoot sets
					// it back after its five-second wait, which allows at most one shot every five
					// seconds.
					shootready = false;
					
					StartCoroutine (shoot ());
				}
				
				
			}
			
			
			m_Character.Move(h, crouch, m_Jump);
			m_Jump = false;
		}
		IEnumerator Example() {
			print(Time.time);
			yield return new WaitForSeconds(5);
			
			
		}
		
		IEnumerator shoot() {
			
			
			yield return new WaitForSeconds(5);
			Vector2 playerposition = new Vector2 (Player.position.x, Player.position.y);
			Vector2 firepointposition = new Vector2 (firepoint.position.x, firepoint.position.y);
			
			efect ();
			shootready = true;
			
			Debug.DrawLine (firepointposition, playerposition);
			
			
		}
		
		
		void efect(){
			Instantiate (buletobj, firepoint.position, firepoint.rotation);
			Transform newmusal=Instantiate (musalflashpreefab,firepoint.position,firepoint.rotation) as Transform;
			newmusal.parent=firepoint;
			// Each muzzle flash gets its own uniform scale between 0.6 and 0.9, and the flash
			// lasts only 0.02 seconds.
			float scale = UnityEngine.Random.Range (0.6F, 0.9F); 
			
			
			newmusal.localScale = new Vector3 (scale, scale, scale);
			Destroy (newmusal.gameObject, 0.02f);
		}
		
	}
}
