// The game's screens, built in code as its scenes would hold them: only the objects their scripts
// need, named after their roles, with blank placeholder sprites, textures and clips, and the
// scripts' public fields set as the Inspector would. Sizes and positions are in world units, 100
// screen pixels each, with the screen centre at 0,0.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder runs inside Engine.Load while building is set, so no script's Awake runs and
/// nothing is printed until the whole screen exists. Fields set after AddComponent are therefore in
/// place before Awake reads them.
/// </summary>
public static class Scenes
{
	/// <summary>The list's fruits: fruit i is AppController.Fruit i.</summary>
	public static readonly string[] Fruits = { "Apple", "Banana", "Cherry", "Grapes", "Kiwi", "Mango", "Orange", "Papaya", "Pear", "Pineapple", "Strawberry" };

	/// <summary>
	/// The index is the level number: the numbers 1 and 3 to 6 passed to Next and lvlNumber below
	/// name these places, so reordering the array changes which screen each one names.
	/// </summary>
	static readonly Action[] screens = { LoadingScreen, MenuScreen, FruitChoiceScreen, WashingScreen, CuttingScreen, MixingScreen, ServingScreen };

	/// <summary>
	/// A level outside 0 to 6 throws IndexOutOfRangeException.
	/// </summary>
	public static void Build(int level) => screens[level]();

	static void LoadingScreen()
	{
		// AppController's Awake marks its object kept through DontDestroyOnLoad, so Engine.Frame
		// skips it when a later scene loads and its click source survives.
		new GameObject("AppController").AddComponent<AppController>().ClickClip = Clip("click");
		new GameObject("Loading").AddComponent<Loading>();
	}

	static void MenuScreen()
	{
		new GameObject("MainMenuSound").AddComponent<MainMenuSound>().SoundClip = Clip("menu music");
		// Types run 1 to 5 over Play, Sound, Music, Rate and MoreGames. The second row sits at y
		// 0.5 and the third at y -1, each at x -1.5 and 1.5.
		MenuButton("Play", 1, 0, 2);
		var sound = MenuButton("Sound", 2, -1.5f, 0.5f);
		sound.changeSprite = Blank("Sound off");
		sound.gameObject.AddComponent<AudioSource>().clip = Clip("click");
		MenuButton("Music", 3, 1.5f, 0.5f).changeSprite = Blank("Music off");
		MenuButton("Rate", 4, -1.5f, -1);
		MenuButton("MoreGames", 5, 1.5f, -1);
		new GameObject("BannerAdmob").AddComponent<BannerAdmob>();
		var tapjoy = new GameObject("TapjoySample").AddComponent<TapjoySample>();
		// Both values are non-empty, which is all the Tapjoy plug-in's connect checks before
		// reporting success.
		tapjoy.AppID = "YOUR_TAPJOY_APP_ID";
		tapjoy.SecretKey = "YOUR_TAPJOY_SECRET_KEY";
	}

	/// <summary>The fruit list at the bottom, in GUI pixels from the top left of the 720 x 1280
	/// design screen; the category list above it switches between it and the toppings.</summary>
	static void FruitChoiceScreen()
	{
		new GameObject("GamePlaySound").AddComponent<GamePlaySound>().SoundClip = Clip("game music");
		// At 100 pixels a unit around the screen centre 360,640, Back's -2.5,5.5 lands at 110,1190
		// on screen, the top left corner. lvlNumber 1 names MenuScreen's place in screens.
		Make("Back", -2.5f, 5.5f).AddComponent<BacktoMain>().lvlNumber = 1;
		var picker = new GameObject("FruitsListener").AddComponent<FruitsListener>();
		// Next is built hidden; 3 is WashingScreen's index.
		picker.BtnNext = Next(3);
		// Eleven hidden bowls without colliders, with x running from -2.5 for Apple in steps of
		// 0.5 to 2.5 for Strawberry. Index i matches Fruits and the list's item i.
		picker.accessoryScrollerList = Fruits.Select((f, i) => Make("Bowl" + f, -2.5f + 0.5f * i, 0, 1, 1, false, false)).ToArray();

		var fruitList = new GameObject("FruitList").AddComponent<FruitsScroller>();
		// One style per fruit, each with a 150 by 200 background, so the list has as many items as
		// Fruits.
		fruitList.optionsSkin = Skin(Fruits.Length, 150, 200);
		fruitList.orientation = FruitsScroller.ORIENTATION.HORIZONTAL;
		// Unlike the world objects, this is in GUI pixels from the top left: the 240-pixel-high
		// window spans rows 1000 to 1240 of 1280, at full width.
		fruitList.windowPosition = new Vector2(0, 1000);
		fruitList.windowSize = new Vector2(720, 240);
		fruitList.listPadding = fruitList.buttonMargin = new Vector2(10, 10);
		// The two lists on this screen carry different ids, 1 and 2.
		fruitList.scrollerId = 1;
		fruitList.listener = picker.gameObject;

		var categories = new GameObject("CategoryListener").AddComponent<ScrollerCategoryListener>();
		// Element 0 is the fruit list. Element 1 is a hidden object for the toppings list, 7 by
		// 2.2 units at y -4.8, with no collider.
		categories.accessoryScrollerList = new[] { fruitList.gameObject, Make("ToppingList", 0, -4.8f, 7, 2.2f, false, false) };
		var categoryList = new GameObject("CategoryList").AddComponent<ItemButtonScroller>();
		categoryList.optionsSkin = Skin(2, 260, 140);
		categoryList.orientation = ItemButtonScroller.ORIENTATION.HORIZONTAL;
		// An x of 60 plus a width of 600 leaves 60 pixels on each side of the 720-pixel screen.
		categoryList.windowPosition = new Vector2(60, 300);
		categoryList.windowSize = new Vector2(600, 180);
		categoryList.listPadding = new Vector2(10, 10);
		categoryList.buttonMargin = new Vector2(20, 10);
		categoryList.scrollerId = 2;
		categoryList.listener = categories.gameObject;
	}

	static void WashingScreen()
	{
		var next = Next(4);
		// Water and Tray are shown but have no collider, so Physics2D.OverlapPoint never returns
		// them; they are only passed on as ObjectToCollide. Splash starts hidden.
		var water = Make("Water", 0, 1, 3, 2, false);
		var splash = Make("Splash", 0, 1, 3, 2, false, false);
		var tray = Make("Tray", 0, -2.2f, 3, 1.2f, false);
		var hand = Hand();
		// The picked fruits are hidden, have colliders and are shown by ActivateSelected. The same
		// array is handed to every DragFruits.
		var fruits = Chosen("", true);
		// Each fruit i gets its own chain: its DragFruits names washing object i, whose
		// MarinationAnimEnd names washed copy i, whose DragWashfruit names tray object i.
		for (int i = 0; i < Fruits.Length; i++)
		{
			// Washed copies sit 8.5 units above the fruit's slot, so row y -4.5 becomes 4 and row
			// y -5.7 becomes 2.8. They start hidden.
			var washed = Make("Washed" + Fruits[i], X(i), Y(i) + 8.5f, 1, 1, true, false);
			var place = washed.AddComponent<DragWashfruit>();
			place.WaterAnim = splash;
			place.ObjectToCollide = tray;
			// Halving X keeps tray items on the tray: X runs from -3 to 3, so they land from -1.5
			// to 1.5, the edges of the 3-unit tray centred at 0.
			place.ObjectToActivate = Make(Fruits[i] + "OnTray", X(i) / 2, -2.2f, 0.5f, 0.5f, false, false);
			place.IndicatingHand = hand;
			place.Next = next;
			place.Parent = washed;

			var washing = Make(Fruits[i] + "Washing", 0, 1, 1, 1, false, false).AddComponent<MarinationAnimEnd>();
			washing.ItemType = 2;
			washing.ObjectToActivate = washed;

			var wash = fruits[i].AddComponent<DragFruits>();
			wash.WaterAnim = splash;
			wash.ObjectToCollide = water;
			wash.RespectiveAnim = washing.gameObject;
			wash.IndicatingHand = hand;
			wash.fruits = fruits;
		}
	}

	/// <summary>A piece of every fruit, so that pieces are left to count the fifth on the plate.</summary>
	static void CuttingScreen()
	{
		var next = Next(5);
		// The knife is shown without a collider and given to the board's Cutting. The board has no
		// collider either.
		var knife = Make("Knife", 2.5f, 2.5f, 1, 0.3f, false);
		Make("CuttingBoard", 0, 2.5f, 3, 1.5f, false).AddComponent<Cutting>().OrignalBlade = knife;
		var plate = Make("Plate", 0, -1.5f, 3, 2, false);
		var hand = Hand();
		// Pieces are shown and tappable from the start, on the same two rows as the picked fruits.
		var pieces = Fruits.Select((f, i) => Make(f + "Pieces", X(i), Y(i), 1, 1)).ToArray();
		for (int i = 0; i < Fruits.Length; i++)
		{
			var piece = pieces[i].AddComponent<DragToPlate>();
			piece.ObjectToCollide = plate;
			// As on the tray, halving X puts plate items from -1.5 to 1.5, inside the plate's
			// 3-unit width at y -1.5.
			piece.RespectiveObject = Make(Fruits[i] + "OnPlate", X(i) / 2, -1.5f, 0.5f, 0.5f, false, false);
			piece.IndicatingHand = hand;
			piece.fruits = pieces;
			piece.FruitType = 2;
			piece.btnNext = next;
			piece.Parent = pieces[i];
		}
	}

	/// <summary>The sauce is poured on the bowl; its pouring frees the whisk, whose mixing hides it
	/// and points at Next.</summary>
	static void MixingScreen()
	{
		// This screen's Next is shown at once, unlike those of the other screens.
		Next(6).SetActive(true);
		var bowl = Make("Bowl", 0, -1, 3, 2, false);
		var bowlHand = Make("BowlHand", 0, 0.5f, 0.6f, 0.6f, false, false);
		var whiskHand = Make("WhiskHand", 2.5f, 3.5f, 0.6f, 0.6f, false, false);
		var whisk = Make("Whisk", 2.5f, 2.5f, 0.6f, 1.2f);
		// The whisk is shown, but its collider is disabled, so OverlapPoint skips it until
		// something enables it.
		whisk.collider2D.enabled = false;

		// ItemType is 1 here, against 2 for the washing animations. HandToActivate and
		// ObjectToActivate point at the whisk's hint and the whisk.
		var pouring = Make("SaucePouring", 0, 0.5f, 1, 1, false, false).AddComponent<MarinationAnimEnd>();
		pouring.ItemType = 1;
		pouring.HandToActivate = whiskHand;
		pouring.ObjectToActivate = whisk;
		// Sauce, and later the whisk, both name the same bowl and bowl hint as their destination.
		var sauce = Make("Sauce", -2.5f, 2.5f, 0.8f, 1.2f).AddComponent<DragMarinationItems>();
		sauce.AnimObject = pouring.gameObject;
		sauce.RespectiveHand = Make("SauceHand", -2.5f, 3.5f, 0.6f, 0.6f, false);
		sauce.DestinationHand = bowlHand;
		sauce.Destination = bowl;

		// Mixing is hidden, and its Animator, AudioSource, AnimSound and MarinationAnimEnd all sit
		// on this one object. Its MarinationAnimEnd names the whisk again.
		var mixing = Make("Mixing", 0, -1, 3, 2, false, false);
		mixing.AddComponent<Animator>();
		mixing.AddComponent<AudioSource>().clip = Clip("whisk");
		mixing.AddComponent<AnimSound>();
		var mixed = mixing.AddComponent<MarinationAnimEnd>();
		// NextHand sits one unit left of Next, which is at 2.5,5.5.
		mixed.HandToActivate = Make("NextHand", 1.5f, 5.5f, 0.6f, 0.6f, false, false);
		mixed.ObjectToActivate = whisk;
		var beater = whisk.AddComponent<EggBeater>();
		beater.AnimObject = mixing;
		beater.RespectiveHand = whiskHand;
		beater.DestinationHand = bowlHand;
		beater.Destination = bowl;

		// Sparkle is shown from the start, with no collider.
		var sparkle = Make("Sparkle", 0, -1, 3, 2, false);
		sparkle.AddComponent<AudioSource>().clip = Clip("sparkle");
		sparkle.AddComponent<fx>();
	}

	static void ServingScreen()
	{
		new GameObject("InterstitialAdmob").AddComponent<InterstitialAdmob>();
		Make("Back", -2.5f, 5.5f).AddComponent<BacktoMain>().lvlNumber = 1;
		// Reset and Eat share Btns and differ by btnType, 1 and 2. Only Eat gets the hidden
		// ItemList.
		Make("Reset", 0, 5.5f).AddComponent<Btns>().btnType = 1;
		var eat = Make("Eat", 2.5f, 5.5f).AddComponent<Btns>();
		eat.btnType = 2;
		eat.Scroller = Make("ItemList", 0, -4.8f, 7, 2.2f, false);
		// Milk is shown with a collider, so it can be tapped. Its AudioSource holds the slurp
		// clip.
		var milk = Make("Milk", 2.5f, -1.5f, 0.8f, 1.2f);
		milk.AddComponent<AudioSource>().clip = Clip("slurp");
		milk.AddComponent<DrinkMilk>();
		// Controller's order: Burger, ChickenFries, FrenchFries, Milk, Salad, Sandwich.
		new GameObject("Controller").AddComponent<Controller>().LunchBoxItems = new[] { "Burger", "ChickenFries", "FrenchFries", "Milk", "Salad", "Sandwich" }
			.Select((item, i) => Make("Lunch" + item, -2.5f + i, 2.5f, 0.8f, 0.8f, false, false)).ToArray();
		// This makes a second set of hidden fruits without colliders, named like AppleInSalad,
		// with its own ActivateSelected on this screen.
		Chosen("InSalad", false);
	}

	static Menubtn MenuButton(string name, int type, float x, float y)
	{
		var button = Make(name, x, y).AddComponent<Menubtn>();
		button.btnType = type;
		return button;
	}

	static GameObject Next(int level)
	{
		// The default size is 1.6 by 0.8 with a collider, but the object is hidden. While hidden
		// it is not hit, because OverlapPoint only looks at active objects.
		var next = Make("Next", 2.5f, 5.5f, active: false);
		next.AddComponent<btnNext>().lvlNumber = level;
		return next;
	}

	/// <summary>
	/// Each call makes a new hidden Hand with no collider. A screen builds one and hands it to all
	/// its scripts.
	/// </summary>
	static GameObject Hand() => Make("Hand", 0, 2.5f, 0.6f, 0.6f, false, false);

	/// <summary>One hidden object for each fruit, shown by ActivateSelected when picked.</summary>
	static GameObject[] Chosen(string suffix, bool collider)
	{
		// Items go on the grid that X and Y give, each 1 by 1, all hidden.
		var items = Fruits.Select((f, i) => Make(f + suffix, X(i), Y(i), 1, 1, collider, false)).ToArray();
		new GameObject("ActivateSelected").AddComponent<ActivateSelected>().Fruits = items;
		return items;
	}

	/// <summary>
	/// Six columns 1.2 units apart, starting at -3: i 0 gives -3, and i 7 gives -3 + 1.2 = -1.8.
	/// </summary>
	static float X(int i) => -3 + 1.2f * (i % 6);

	/// <summary>
	/// The eleven fruits fill six slots on the upper row and five on the lower.
	/// </summary>
	static float Y(int i) => i < 6 ? -4.5f : -5.7f;

	/// <summary>
	/// A new object starts active, so active true makes SetActive do nothing. While building, the
	/// shown or hidden line is not printed.
	/// </summary>
	static GameObject Make(string name, float x, float y, float width = 1.6f, float height = 0.8f, bool collider = true, bool active = true)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		// Collider2D.Contains reads this sprite's size through the renderer, so a collider's hit
		// area always equals width by height.
		o.AddComponent<SpriteRenderer>().sprite = Blank(name, width, height);
		if (collider)
			o.AddComponent<Collider2D>();
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Size is in world units, so 1.6 by 0.8 is 160 by 80 screen pixels.
	/// </summary>
	static Sprite Blank(string name, float width = 1.6f, float height = 0.8f) => new Sprite { name = name, size = new Vector2(width, height) };

	/// <summary>
	/// Clips keep AudioClip's default length of one second.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>A list's skin: one style for each item, with a blank background of the item's size.</summary>
	static GUISkin Skin(int items, int width, int height) =>
		new GUISkin { customStyles = Enumerable.Range(0, items).Select(i => new GUIStyle { normal = new GUIStyleState { background = new Texture2D(width, height) } }).ToArray() };
}
