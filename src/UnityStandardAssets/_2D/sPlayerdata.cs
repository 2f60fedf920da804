using UnityEngine;
namespace UnityStandardAssets._2D
{
    [RequireComponent(typeof(sPlatformerCharacter2D))]
    public class sPlayerdata : MonoBehaviour
    {


        private sPlatformerCharacter2D m_Character;
        private bool m_Jump;
        private float h_move;

        private void Awake()
        {
            m_Character = GetComponent<sPlatformerCharacter2D>();
        }

        /// <summary>
        /// Input is collected in Update and used in FixedUpdate.
        /// </summary>
        public void Update()
        {
            // Read the jump input in Update so button presses aren't missed.
            if (!m_Jump)
            {

                // The flag is latched until FixedUpdate uses it, so a press in a frame with no
                // physics step still counts.
                m_Jump = CnControls.CnInputManager.GetButtonDown("Jump");
            }
        }
        void FixedUpdate()
        {
            // Read the inputs.
            bool crouch = Input.GetKey(KeyCode.LeftControl);
            h_move = CnControls.CnInputManager.GetAxis("Horizontal");
            // Pass all parameters to the character control script.
            m_Character.Move( h_move, crouch, m_Jump);
            // This clears the latch so one press produces only one jump attempt.
            m_Jump = false;
        }


    }
}
