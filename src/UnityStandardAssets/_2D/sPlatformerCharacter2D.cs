using UnityEngine;
namespace UnityStandardAssets._2D
{
    /// <summary>
    /// Character controller that checks for ground in FixedUpdate and moves, flips and jumps when
    /// Move is called.
    /// </summary>
    public class sPlatformerCharacter2D : MonoBehaviour
    {
        [SerializeField]
        private bool m_AirControl;                 // Whether or not a player can steer while jumping;
        [SerializeField]
        private LayerMask m_WhatIsGround;                  // A mask determining what is ground to the character

        private Transform m_GroundCheck;    // A position marking where to check if the player is grounded.
        const float k_GroundedRadius = .2f; // Radius of the overlap circle to determine if grounded
        private bool m_Grounded;            // Whether or not the player is grounded.
        private Transform m_CeilingCheck;   // A position marking where to check for ceilings
        const float k_CeilingRadius = .01f; // Radius of the overlap circle to determine if the player can stand up
        private Animator m_Anim;            // Reference to the player's animator component.
        private Rigidbody2D m_Rigidbody2D;
        private Transform playergrafic;     // Reference to the player's graphics transform.
        [SerializeField]
        private float m_MaxSpeed = 10f;
        [SerializeField]
        private float m_JumpForce = 400f;
        [Range(0, 1)]
        [SerializeField]
        private float m_CrouchSpeed = .36f;
        private bool m_FacingRight = true;  // For determining which way the player is currently facing.
        // Use this for initialization
        void Awake()
        {
            // Setting up references.
            m_GroundCheck = transform.Find("GroundCheck");
            // The ceiling check is looked up here but not used for anything else in this class.
            m_CeilingCheck = transform.Find("CeilingCheck");
            m_Anim = GetComponent<Animator>();
            m_Rigidbody2D = GetComponent<Rigidbody2D>();
            // Flipping changes the scale of the "grafics" child and not the root, so colliders and
            // physics stay unmirrored; if the child is missing, Flip will fail.
            playergrafic = transform.FindChild("grafics");
            if (playergrafic == null)
            {
                Debug.Log("graficlost");
            }


        }


        void FixedUpdate()
        {


            // m_Grounded is reset every physics step and set again only when a ground-layer
            // collider other than this object overlaps the check circle.
            m_Grounded = false;

            // The player is grounded if a circlecast to the groundcheck position hits anything designated as ground
            // This can be done using layers instead but Sample Assets will not overwrite your project settings.
            Collider2D[] colliders = Physics2D.OverlapCircleAll(m_GroundCheck.position, k_GroundedRadius, m_WhatIsGround);
            for (int i = 0; i < colliders.Length; i++)
            {
                // This skips the character's own collider in case it is on a ground layer.
                if (colliders[i].gameObject != gameObject)
                    m_Grounded = true;
            }
            m_Anim.SetBool("Ground", m_Grounded);

            // Set the vertical animation
            m_Anim.SetFloat("vSpeed", m_Rigidbody2D.velocity.y);

       
            
        }


        /// <summary>
        /// move is expected between -1 and 1, and the horizontal velocity becomes move times
        /// m_MaxSpeed, so for example 0.5 gives 5.
        /// </summary>
        public void Move(float move, bool crouch, bool jump)
        {
            // Only control the player if grounded or airControl is turned on


            if (m_Grounded || m_AirControl)
            {
                // Reduce the speed if crouching by the crouchSpeed multiplier
                move = (crouch) ? move * m_CrouchSpeed : move;

                // The Speed animator parameter is set to the absolute value of the horizontal input.
                m_Anim.SetFloat("Speed", Mathf.Abs(move));

                // Move the character
                m_Rigidbody2D.velocity = new Vector2(move * m_MaxSpeed, m_Rigidbody2D.velocity.y);

                // If the input is moving the player right and the player is facing left...
                if (move > 0 && !m_FacingRight)
                {
                    // ... flip the player.
                    Flip();
                }
                    // Otherwise if the input is moving the player left and the player is facing right...
                
                else if (move < 0 && m_FacingRight)
                {
                    // ... flip the player.
                    Flip();
                }
            }
            // If the player should jump...
            if (m_Grounded && jump && m_Anim.GetBool("Ground"))
            {
                // Add a vertical force to the player.
                m_Grounded = false;
                // Clearing the flags right away stops a second jump force from being added before
                // the next ground check.
                m_Anim.SetBool("Ground", false);
                // The force is applied as a single impulse-like push within one physics step, so
                // the jump height depends on the rigidbody's mass.
                m_Rigidbody2D.AddForce(new Vector2(0f, m_JumpForce));
                Debug.Log("jumping");
            }
        }


        public void Flip()
        {
            // Switch the way the player is labelled as facing.
            m_FacingRight = !m_FacingRight;

            // Multiply the player's x local scale by -1.
            Vector3 theScale = playergrafic.localScale;
            // Negating x mirrors the sprite, and calling Flip twice restores the original scale.
            theScale.x *= -1;
            playergrafic.localScale = theScale;
        }
    }
}
