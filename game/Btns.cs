/*
 * Handles a touch on a 2D sprite button. On the first frame of a single touch that lands on this
 * object's collider, type 1 resets the shared AppController meal and fruit choices and reloads
 * scene 1, and type 2 hides Scroller and sets isEat. The detected flag stops one touch from firing
 * again until that touch ends or is canceled.
 */
using UnityEngine;

public class Btns : MonoBehaviour {
		
	public int btnType;//1=Reset 2=Eat 
	
	private bool detected;
	private Vector2 touchPos;
	public GameObject Scroller;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if (Input.touchCount == 1)
		{
			// The touch is converted to world coordinates so it can be tested against 2D colliders
			// with OverlapPoint.
			touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y);
					
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{	
			    if (collider2D == Physics2D.OverlapPoint(touchPos) && !detected)
				{					
					if(btnType == 1)
					{
						if(AppController.isMusic)
							AppController.ClickSound();
						
						GameObject AudioSound=GameObject.Find("GamePlaySound");
						if(AudioSound)
						{
							GamePlaySound.AudioBegin = false;							
							Destroy(AudioSound);
						}
						
						// These AppController flags are static and so survive LoadLevel, which is
						// why they are reset here before scene 1 loads.
						AppController.isCuttingDone=false;
						AppController.isSpoonFriesActive=true;
						AppController.isPlateFriesActive=true;
						AppController.isFruitsCuttingDone=false;
						AppController.BurgerSelected = false;
						AppController.ChickenFriesSelected = false;
						AppController.FrenchFriesSelected = false;
						AppController.MilkSelected = false;
						AppController.SaladSelected = false;
						AppController.SandwichSelected = false;
						AppController.isEat = false;
						
						
						AppController.Fruit0 = false;
						AppController.Fruit1 = false;
						AppController.Fruit2 = false;
						AppController.Fruit3 = false;
						AppController.Fruit4 = false;
						AppController.Fruit5 = false;
						AppController.Fruit6 = false;
						AppController.Fruit7 = false;
						AppController.Fruit8 = false;
						AppController.Fruit9 = false;
						AppController.Fruit10 = false;
						
						Application.LoadLevel(1);
						
					}
					else if(btnType == 2)
					{
						if(AppController.isMusic)
							AppController.ClickSound();
						
						Scroller.SetActive(false);
					
						AppController.isEat = true;
					}
					
					detected = true;					
				}				
			}
			// Releasing or canceling the touch re-arms the button for the next press.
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
