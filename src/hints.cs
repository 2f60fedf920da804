/*
 * Shows one randomly picked gameplay tip in hinttxt when the object starts. Calling loadhint again
 * picks a new tip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class hints : MonoBehaviour
{
	public Text hinttxt;

	void Start()
	{
		loadhint ();
	}

	public void loadhint ()
	{

		// With int arguments, Range leaves out its upper bound, so hintindex runs from 1 to 13 and
		// each value has its own branch. For example, 8 shows the shoot-button range tip. Each
		// pick is independent, so the same tip can come up twice in a row.
		int hintindex = UnityEngine.Random.Range (1,14);
		
		if (hintindex == 1)
		{
			hinttxt.text = "All weapons can hit your own team.";
		}
		else if (hintindex == 2)
		{
			hinttxt.text = "some surfaces are bouncy so you can strategic with your shot.";
		}
		else if (hintindex == 3)
		{
			hinttxt.text = "The molotov bounce once and ignites on second bounce.";
		}
		else if (hintindex == 4)
		{
			hinttxt.text = "You have 30 seconds to shoot and if you don’t shoot in time the turn automatically switch to other player.";
		}
		else if (hintindex == 5)
		{
			hinttxt.text = "Be careful not to group your character too closely to avoid group damage.";
		}
		else if (hintindex == 6)
		{
			hinttxt.text = "The molotov can be used to damage closely grouped.";
		}
		else if (hintindex == 7)
		{
			hinttxt.text = "Launcher shoot strait to your opponent.";
		}
		else if (hintindex == 8)
		{
			hinttxt.text = "Tap and hold shoot button to set the range of your weapon.";
		}
		else if (hintindex == 9)
		{
			hinttxt.text = "Use joypad to move your characters to safer place.";
		}
		else if (hintindex == 10)
		{
			hinttxt.text = "Login and challenge your friend on Facebook.";
		}
		else if (hintindex == 11)
		{
			hinttxt.text = "Purchase new characters and new stages from store.";
		}
		else if (hintindex == 12)
		{
			hinttxt.text = "Switch weapons by taping weapons buttons.";									}
		else if (hintindex == 13)
		{
			hinttxt.text = "Some weapons are limited so use carefully.";
		}
		else
		{
			// Same text as index 8.
			hinttxt.text = "Tap and hold shoot button to set the range of your weapon.";

		}

	}
}
