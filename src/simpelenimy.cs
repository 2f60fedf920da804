using UnityEngine;

/// <summary>
/// Moves along its local forward axis while the player is at least MinDist away.
/// </summary>
public class simpelenimy : MonoBehaviour {


    public Transform Player;
    public float MoveSpeed = 4;
    public float MaxDist = 10;
    public float MinDist = 5;

    void Start()
    {

    }

    void Update()
    {
        if (Vector2.Distance(transform.position, Player.position)>= MinDist)
        {

            // transform.forward is the z axis, so with no rotation this motion is along depth and
            // not across the 2D plane.
            transform.position += transform.forward * MoveSpeed * Time.deltaTime;

            if (Vector2.Distance(transform.position,Player.position) <= MaxDist)
            {
            }

        }
    }
}
