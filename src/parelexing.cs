using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Moves each registered layer opposite to the camera's x movement, in proportion to that layer's
/// depth.
/// </summary>
public class parelexing : MonoBehaviour
{
    #region neam space data
    #endregion
    #region public Data
    public float smoothing = 1f;
    public List<Transform> backgroundList = new List<Transform>();   // Array (list) of all the back- and foregrounds to be parallaxed.
    #endregion

    #region private data
    private float[] parallaxScales;                  // The proportion of the camera's movement to move the backgrounds by.
    private Transform cam;                       // Shorter reference to the main camera's transform.
    private Vector3 previousCamPos;                  // The position of the camera in the previous frame.
    #endregion
    Transform ground;
    Transform BackGround;
    Transform forgraund;


    #region private  function
    void Awake()
    {
        cam = Camera.main.transform;
    }
    void Start()
    {
    }
    #endregion

    #region public function
    /// <summary>
    /// Registers the background, ground and foreground children of a stage and works out their
    /// scales from their current z.
    /// </summary>
    public void addperalex(GameObject stage)
    {
        Debug.Log(stage + "stagename");
        // FindChild returns null if no child has that name, and Update would then fail on the null
        // entry in the list.
        BackGround = stage.transform.FindChild("background");
        backgroundList.Add(BackGround);
        ground = stage.transform.FindChild("ground");
        backgroundList.Add(ground);
        forgraund = stage.transform.FindChild("forgraund");
        backgroundList.Add(forgraund);
        // This resets the reference point so the first frame after a stage is added does not jump
        // by the camera's earlier travel.
        previousCamPos = cam.position;
        parallaxScales = new float[backgroundList.Count];
        for (int i = 0; i < backgroundList.Count; i++)
        {
            // The scale is negative z; for example, a layer at z = -2 moves 2 units for each unit
            // the camera moves, and a layer at z = 0 stays still.
            parallaxScales[i] = backgroundList[i].position.z * -1;
        }

    }

    #endregion



    /// <summary>
    /// Every layer is repositioned before previousCamPos is updated, so all layers use the same
    /// camera delta for this frame.
    /// </summary>
    void Update()
    {
        // For each background...
        for (int i = 0; i < backgroundList.Count; i++)
        {
            // The parallax is the opposite of the camera movement because the previous frame multiplied by the scale.
            float parallax = (previousCamPos.x - cam.position.x) * parallaxScales[i];

            // Set a target x position which is the current position plus the parallax.
            float backgroundTargetPosX = backgroundList[i].position.x + parallax;

            // Create a target position which is the background's current position with it's target x position.
            Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, backgroundList[i].position.y, backgroundList[i].position.z);

            // Fade between current position and the target position using lerp.
            backgroundList[i].position = Vector3.Lerp(backgroundList[i].position, backgroundTargetPos, smoothing * Time.deltaTime);
        }

        // Set the previousCamPos to the camera's position at the end of the frame.
        previousCamPos = cam.position;
    }

}
