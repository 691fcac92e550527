/*
 * Drags this object with one touch. A drop whose renderer bounds overlap ObjectToCollide shows
 * ObjectToActivate, turns WaterAnim off, hides Parent and increments the shared
 * AppController.FruitCompletedIndex. A drop elsewhere snaps it back to its start position. The
 * drop that brings the counter to 5 shows Next and resets the counter to 0, so five successful
 * drops across instances are needed.
 */
using UnityEngine;

public class DragWashfruit : MonoBehaviour 
{
	private bool detected;
	private Vector2 offset;

	public GameObject WaterAnim;
	public GameObject ObjectToCollide;
	public GameObject ObjectToActivate;
	public GameObject IndicatingHand;
	public GameObject Next;
	public GameObject Parent;
	
	private Vector3 initialPosition;
	
	void Start () 
	{
		initialPosition = transform.position;
	}
	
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
						if (AppController.isMusic) 
																AppController.ClickSound();

						// The hand is shown once at grab time and hidden only on a successful
						// drop, so a missed drop leaves it visible.
						IndicatingHand.SetActive(true);
						offset = new Vector2(transform.position.x - p2.x, transform.position.y - p2.y);
						detected = true;
					}
				}
			}
			if(detected)
			{
					transform.position = new Vector3(p2.x + offset.x, p2.y + offset.y, transform.position.z);
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				if(detected)
				{
					if(gameObject.renderer.bounds.Intersects(ObjectToCollide.renderer.bounds))
					{
						if (AppController.isMusic) 
																AppController.ClickSound();
						IndicatingHand.SetActive(false);
						ObjectToActivate.SetActive(true);
						WaterAnim.SetActive(false);
						AppController.FruitCompletedIndex++;
						Parent.gameObject.SetActive(false);

						// This is checked right after the increment, so only the drop reaching
						// exactly 5 shows Next.
						if(AppController.FruitCompletedIndex == 5)
						{
							Next.SetActive(true);
							AppController.FruitCompletedIndex = 0;
						}
					}
					else
					{
						transform.position = initialPosition;
					}
					detected = false;
				}
			}
		}
	}
}
