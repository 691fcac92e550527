/*
 * Acts as a button. A single touch that begins on this object's collider plays the click sound
 * when music is on and loads the scene lvlNumber.
 */
using UnityEngine;

public class btnNext : MonoBehaviour 
{
	/// <summary>
	/// Build index of the scene loaded when this button is tapped.
	/// </summary>
	public int lvlNumber;
	private bool detected;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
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
													detected = true;
													Application.LoadLevel(lvlNumber);
												}
										}
								}
					// Clearing detected on release lets a later tap fire again if this object is
					// still present.
					if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
					{
						if(detected)
						{
							detected = false;
						}
					}

	}
}
}
