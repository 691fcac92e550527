/*
 * Drives the main-menu sprite buttons from touch. Type 1 loads scene 2, types 2 and 3 toggle sound
 * and music when lvlNumber is 0, and types 4 and 5 open a URL with Application.OpenURL. Toggle
 * buttons keep their state in AppController.isSound and isMusic and show changeSprite while off.
 * As in Btns, detected stops one touch from firing again until it ends or is canceled.
 */
using UnityEngine;

public class Menubtn : MonoBehaviour {

	public int lvlNumber;
	public int btnType;
	
	private bool detected;
	private Vector2 touchPos;
	private SpriteRenderer spriteRenderer;
	Sprite defaultSprite;
	public Sprite changeSprite = null;
	bool soundOn = true;
	bool MusicOn = true;
	// Use this for initialization
	void Awake () 
	{
		spriteRenderer = GetComponent<SpriteRenderer>();

	}

	void Start()
    {

		// The sprite set in the scene is kept as the on image so a toggle can switch back to it.
		defaultSprite=spriteRenderer.sprite;
		// The toggles start from the shared settings, which outlive the menu.
		soundOn = AppController.isSound;
		MusicOn = AppController.isMusic;
		// A setting that is already off when the menu opens shows changeSprite straight away.
		if((btnType == 2 && !soundOn) || (btnType == 3 && !MusicOn))
			spriteRenderer.sprite = changeSprite;
	}

	// Update is called once per frame
	void Update ()
	{	
		if (Input.touchCount == 1)
		{
			touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y);
					
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{	
			    if (collider2D == Physics2D.OverlapPoint(touchPos) && !detected)
				{					
					if(btnType == 1)
                    {
						// Every button's click sound depends on isMusic, the setting that the type
						// 3 button toggles.
						if(AppController.isMusic)
							AppController.ClickSound();
						
					  Application.LoadLevel(2);
                    }
					else if(btnType == 2)
					{
						if(lvlNumber == 0)
						{
							// soundOn and MusicOn are read from AppController in Start and switched
							// with it, so a press always switches the setting as it stands.
							if(soundOn == true)
								{
									MainMenuSound.StopSound();

											if(AppController.isMusic)
												AppController.ClickSound();
										spriteRenderer.sprite = changeSprite;
										soundOn = false;
										AppController.isSound=false;
								}
							else
							{
								if(AppController.isMusic)
									audio.Play();
								spriteRenderer.sprite = defaultSprite;
								soundOn = true;
								MainMenuSound.PlaySound();
								AppController.isSound=true;
							}
						}
					}
					else if(btnType == 3)
					{
						if(lvlNumber == 0)
						{
							if(MusicOn == true)
							{
								// The click plays before isMusic is cleared, so switching music
								// off clicks. Switching it back on checks isMusic while it is
								// still false, so that press is silent.
								if(AppController.isMusic)
									AppController.ClickSound();
								spriteRenderer.sprite = changeSprite;
								MusicOn = false;
								AppController.isMusic=false;
								
								
							
							}
							else
							{
								if(AppController.isMusic)
									AppController.ClickSound();
								spriteRenderer.sprite = defaultSprite;
								MusicOn = true;
								AppController.isMusic=true;
							}
						}
					}
					else if(btnType == 4)
					{
						if(AppController.isMusic)
							AppController.ClickSound();
						Application.OpenURL("market://details?id=com.PrileTro.FruitSaladMaker");

					}
					else if(btnType == 5)
					{
						if(AppController.isMusic)
							AppController.ClickSound();
						Application.OpenURL("market://details?id=com.PrileTro");
					}				
					
					detected = true;					
				}				
			}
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
