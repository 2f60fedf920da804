/*
 * Fires a standalone weapon with the mouse. Pressing the left button shows a randomly scaled aim
 * arrow at the FirePoint child, and releasing it removes the arrow, spawns a bullet and a brief
 * muzzle flash. Input is read only while firerate is zero.
 */
using UnityEngine;

public class gun : MonoBehaviour
{
    public float firerate;
    public Transform musalflashpreefab;
    public Transform targetarow;
    public LayerMask whattohit;
    public float dameg = 10f;

    public Transform buletobj;
    public float timetofire;
    Transform firepoint;
    Transform arowsho; 

    void Awake()
    {
        // Every firing path uses this child, so the weapon needs a child named "FirePoint".
        firepoint = transform.FindChild("FirePoint");
        if (firepoint == null)
        {
            Debug.Log("nofire point ");
        }

    }

    void Update()
    {
        if (firerate == 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                arowsho = (Transform)Instantiate(targetarow, firepoint.position, firepoint.rotation);
                arowsho.parent = firepoint;
                // Scale is random between 0.6 and 0.9 on all three axes.
                float scale = Random.Range(0.6f, 0.9f);
                arowsho.localScale = new Vector3(scale, scale, scale);

            }
            if (Input.GetMouseButtonUp(0))
            {
                if (arowsho != null)
                    Destroy(arowsho.gameObject, 0.02f);
                shoot();
            }
        }

       
    }

    public void shoot()
    {
        Debug.Log("shoot");
        // The mouse and fire point positions only feed the debug line; the bullet always leaves
        // along firepoint's rotation.
        Vector2 mousePosition = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
        Vector2 firePointPosition = new Vector2(firepoint.position.x, firepoint.position.y);
        efect();
        Debug.DrawLine(firePointPosition, mousePosition);
    }
    void efect()
    {
        Instantiate(buletobj, firepoint.position, firepoint.rotation);
        Transform flash = (Transform)Instantiate(musalflashpreefab, firepoint.position, firepoint.rotation);
        flash.parent = firepoint;
        float scale = Random.Range(0.6f, 0.9f);
        flash.localScale = new Vector3(scale, scale, scale);
        Destroy(flash.gameObject, 0.02f);

    }
}
