/*
 * Snaps a horizontal strip of buttons so the button closest to a center marker slides into place.
 * Each frame Update measures every button's x distance to the center, keeps the index of the
 * nearest one, and, unless a drag is running, eases the panel toward that button's slot. startdrag
 * and enddrag switch the easing off and on.
 */
using UnityEngine;
using UnityEngine.UI;

public class scroling : MonoBehaviour
{
    public RectTransform panel;
    public Button[] bttn;
    public RectTransform center;
	static public readonly string NetworkCnectionSceen = "DemoWorker-Scene";
	string playername;
    private float[] distence;
    private bool draging;
    private int buttnDistence;
    private int minButtonnum;
	string Splayername;

    void Start()
    {
        distence = new float[bttn.Length];
       
        //กระจายจุด
       buttnDistence = (int)Mathf.Abs(bttn[1].GetComponent<RectTransform>().anchoredPosition.x - bttn[0].GetComponent<RectTransform>().anchoredPosition.x);
       print(buttnDistence);
	}

    void Update()
    {
        
        for (int i = 0; i < bttn.Length; i++)
		{
			
            distence[i] = Mathf.Abs( center.transform.position.x - bttn[i].transform.position.x);
		}

        //หาก ข้อมูลของจุดไนรัศมี ทุกจุด
        float miniDis = Mathf.Min(distence);
        for (int i = 0; i < bttn.Length; i++)
		{
			
            // On a tie the later index wins, because the loop keeps overwriting minButtonnum.
            if(miniDis==distence[i])
            {
                minButtonnum = i;
            }
        }
        if(!draging)
        {
            // Button 2 with spacing 300 targets x -600, moving the strip left by two slots.
            learpbttn(minButtonnum * -buttnDistence);
        }
       
    }

    void learpbttn(int position)
    {
       
       
        // Each frame covers deltaTime*10 of the remaining gap, about 17% at 60 fps, so motion
        // slows near the target.
        float newx = Mathf.Lerp(panel.anchoredPosition.x,position ,Time.deltaTime * 10f);
        Vector2 newpos = new Vector2(newx,panel.anchoredPosition.y);


        panel.anchoredPosition = newpos;
	}

    public void startdrag()
    {
        draging = true;
    }
    public void enddrag()
    {
        draging = false;
	}
}
