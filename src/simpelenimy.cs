using UnityEngine;

/// <summary>
/// Moves forward, along its local right axis in 2D, while the player is at least MinDist away.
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

            // transform.right is forward for a 2D object, so with no rotation it moves right across the
            // plane.
            transform.position += transform.right * MoveSpeed * Time.deltaTime;

            if (Vector2.Distance(transform.position,Player.position) <= MaxDist)
            {
            }

        }
    }
}
