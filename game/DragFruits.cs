/*
 * Lets a single touch drag this object. A drop over ObjectToCollide turns on RespectiveAnim and
 * WaterAnim and hides this object; any other drop snaps it back to its start position. While the
 * drag lasts, the colliders of every object in fruits are disabled so no second fruit can be
 * grabbed, and they are re-enabled on release.
 */
using UnityEngine;

public class DragFruits : MonoBehaviour 
{
	private bool detected;
	private Vector2 offset;

	public GameObject WaterAnim;
	public GameObject ObjectToCollide;
	public GameObject RespectiveAnim;
	public GameObject IndicatingHand;
	
	private Vector3 initialPosition;

	public GameObject [] fruits;

	void Start () 
	{
		initialPosition = transform.position;
	}
	
	void Update () 
	{
		// Only exactly one touch is handled, so with two fingers down the drag pauses and a
		// release is not seen.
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
						if (AppController.isMusic) 
								AppController.ClickSound();

						for(var i=0; i<fruits.Length; i++)
						{
							fruits[i].collider2D.enabled = false; 
						}
						
						// The grab offset stops the object jumping to the finger: at (2,1) touched
						// at (1.5,1), the offset is (0.5,0).
						offset = new Vector2(transform.position.x - p2.x, transform.position.y - p2.y);
						detected = true;
					}
				}
			}
			if(detected)
			{
				transform.position = new Vector3(p2.x + offset.x, p2.y + offset.y, transform.position.z);
				IndicatingHand.SetActive(true);
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				if(detected)
				{
					// Overlap is tested on renderer bounds, so boxes that touch count even where
					// the visible sprites do not meet.
					if(gameObject.renderer.bounds.Intersects(ObjectToCollide.renderer.bounds))
					{
						if (AppController.isMusic) 
																AppController.ClickSound();
						IndicatingHand.SetActive(false);
						RespectiveAnim.SetActive(true);
						WaterAnim.SetActive(true);
						gameObject.SetActive(false);
					}
					else
					{
						transform.position = initialPosition;
					}

					for(var j=0; j<fruits.Length; j++)
					{
						fruits[j].collider2D.enabled = true; 
					}

					detected = false;
				}
			}
		}
	}
}
