using UnityEngine;

/// <summary>
/// Game-wide state the scripts share through statics, lengths scaled from the 720 x 1280 design
/// screen, and the click sound. It sits on an object of the first scene, which stays across scene
/// loads.
/// </summary>
public class AppController : MonoBehaviour {

	public AudioClip ClickClip;
	private static AudioSource ClickSource;

	public static bool isMusic = true;
	public static bool isSound = true;
	public static bool isDialogue;
	public static bool isEat;
	public static bool adMobCall = true;
	public static bool adMobShow = true;

	public static bool Fruit0, Fruit1, Fruit2, Fruit3, Fruit4, Fruit5, Fruit6, Fruit7, Fruit8, Fruit9, Fruit10;
	public static int NoOfFruitSelected;
	public static int FruitCompletedIndex;

	public static bool BurgerSelected, ChickenFriesSelected, FrenchFriesSelected, MilkSelected, SaladSelected, SandwichSelected;
	public static bool isCuttingDone;
	public static bool isFruitsCuttingDone;
	public static bool isSpoonFriesActive = true;
	public static bool isPlateFriesActive = true;

	void Awake () {
		DontDestroyOnLoad(this.gameObject);
		ClickSource = this.gameObject.AddComponent<AudioSource>();
		ClickSource.clip = ClickClip;
	}

	public static float getMWidth(float width)
	{
		return width * Screen.width / 720f;
	}

	public static float getMHeight(float height)
	{
		return height * Screen.height / 1280f;
	}

	public static void ClickSound()
	{
		ClickSource.Play();
	}
}
