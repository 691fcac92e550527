/*
 * AnimationEnd turns on the next step by ItemType: 1 shows HandToActivate and enables
 * ObjectToActivate's 2D collider, and 2 shows ObjectToActivate. BeaterAnimEnd shows the hand and
 * hides the object.
 */
using UnityEngine;

public class MarinationAnimEnd : MonoBehaviour {

			public GameObject HandToActivate;
			public GameObject ObjectToActivate;
			public int ItemType;// 1 --- Sauce box 2 ---- whisk

	private void AnimationEnd()
	{
			if(ItemType==1)
			{
					HandToActivate.SetActive(true);
					ObjectToActivate.collider2D.enabled = true;
			}
			else if(ItemType==2)
			{
				ObjectToActivate.SetActive(true);
			}
	}
	
	private void BeaterAnimEnd()
	{
				HandToActivate.SetActive(true);
				ObjectToActivate.SetActive(false);
	}
}
