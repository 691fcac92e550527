/*
 * Drags this object with a single touch. A drop over ObjectToCollide shows RespectiveObject and
 * hides Parent; any other drop returns it to where it started. FruitType 1 disables the colliders
 * of all objects in fruits during its drag. FruitType 2 adds each successful drop to the shared
 * AppController.NoOfFruitSelected. Every instance polls that counter each frame, so once it
 * reaches 5, whichever active instance updates next shows btnNext and resets it.
 */
using UnityEngine;

public class DragToPlate : MonoBehaviour 
{
	private bool detected;
	private Vector2 offset;
	
	public GameObject ObjectToCollide;
	public GameObject RespectiveObject;
	public GameObject IndicatingHand;
	
	private Vector3 initialPosition;

	public GameObject [] fruits;
	public int FruitType;

	public GameObject btnNext;
	public GameObject Parent;

	void Start () 
	{
		initialPosition = transform.position;
	}

	void Update()
	{
		// This runs before touch handling, so a fifth drop counted during this frame is noticed on
		// a later Update.
		if(AppController.NoOfFruitSelected == 5)
		{
			this.btnNext.SetActive(true);
			AppController.NoOfFruitSelected = 0;
		}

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


													if(FruitType == 1)
													{
														for(var i=0; i < fruits.Length; i++)
														{
															fruits[i].collider2D.enabled = false; 
														}
													}
													// The offset from the touch to the object keeps it
													// moving with the finger without jumping.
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
							// Renderer bounds are compared, not colliders, so any overlap of the
							// two boxes counts as a drop on target.
							if(gameObject.renderer.bounds.Intersects(ObjectToCollide.renderer.bounds))
							{
								if (AppController.isMusic) 
													AppController.ClickSound();

								IndicatingHand.SetActive(false);
								RespectiveObject.SetActive(true);
								Parent.gameObject.SetActive(false);

								if(FruitType == 2)
									AppController.NoOfFruitSelected++;
							}
							else
							{
								transform.position = initialPosition;
							}

							// Only FruitType 1 disabled the fruit colliders, so only it restores
							// them.
							if(FruitType == 1)
													{
														for(var j=0; j < fruits.Length; j++)
														{
															fruits[j].collider2D.enabled = true; 
														}
													}

							detected = false;
						}
					}

	}

}
}
