/*
 * Turns this object every frame to face the mouse cursor, adding rotationofset degrees to the
 * angle.
 */
using UnityEngine;

public class handmove : MonoBehaviour
{
    public float rotationofset = 0;

    void Update()
    {
        Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        difference.Normalize();

        float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, rotationZ + rotationofset);
    }
}
