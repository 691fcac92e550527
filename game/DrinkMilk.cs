/*
 * Plays this object's audio while a touch that began on its collider is held, and stops it on
 * release.
 */
using UnityEngine;

public class DrinkMilk : MonoBehaviour 
{
	private bool detected;

	void Update () 
	{
		if(Input.touchCount == 1)
		{
			Vector3 p = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 p2 = new Vector2(p.x, p.y);
			
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				if(!detected)
				{
					if(collider2D == Physics2D.OverlapPoint(p2))
					{
						detected = true;
					}
				}
			}

			// Playback also needs AppController.isEat and is skipped while already playing, so the
			// clip isn't restarted every frame.
			if(detected && AppController.isEat && !audio.isPlaying)
			{
				audio.Play();
			}

			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				if(detected)
				{
					audio.Stop();
					detected = false;
				}
			}
		}
	}
	}
