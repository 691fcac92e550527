/*
 * Acts as a touch button that loads the scene numbered lvlNumber. It is greyed out and ignores
 * taps while AppController.isEat is set. Before loading, it resets several AppController flags and
 * destroys the persistent gameplay music object.
 */
using UnityEngine;

public class BacktoMain : MonoBehaviour {

		public int lvlNumber;

		bool detected;	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(AppController.isEat)
		{			
			renderer.material.color = Color.gray;
		}
		else
		{
			renderer.material.color = Color.white;
		}
		if (Input.touchCount == 1) {
			Vector3 locWithZPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 pos = new Vector2(locWithZPos.x, locWithZPos.y);
			if(Input.GetTouch(0).phase == TouchPhase.Began && detected == false)
			{
			if (collider2D == Physics2D.OverlapPoint(pos) && !AppController.isEat)
			{
					if(AppController.isMusic)
					{
						AppController.ClickSound();
					}
						GameObject go = GameObject.Find("GamePlaySound");
						if(go)
						{
							// Clearing AudioBegin lets a later GamePlaySound Awake start the music
							// again; otherwise the destroyed player would never be replaced.
							GamePlaySound.AudioBegin = false;
							Destroy(go);
						}
						AppController.isCuttingDone = false;
						AppController.isSpoonFriesActive = true;			
						AppController.isPlateFriesActive = true;
						AppController.isFruitsCuttingDone = false;
			     Application.LoadLevel(lvlNumber);
		
						detected = true;
			}
			}
			// Lifting the finger re-arms the button, so one touch fires it at most once.
			if((Input.GetTouch(0).phase == TouchPhase.Ended) || (Input.GetTouch(0).phase == TouchPhase.Canceled))
			{
			if(detected)
				{
					detected = false;
				}
			}
		
		}
	
	}
	
}
