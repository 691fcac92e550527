/*
 * Checks the rules the jobs rest on: touch handling and flinging in the lists, hit tests at
 * another screen size, empty slots, the wrap of the pick count at five, drags that miss, plate
 * locking and whisk position. It also covers the guards on the menu buttons, Back, Reset and the
 * game music. Some tests set script fields through Script<T>, or feed Input.touches and call
 * Engine.Frame themselves, to reach states the commands alone can't.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void Fruit_list_a_small_move_still_taps_a_touch_outside_picks_nothing_and_a_drag_scrolls_and_flings_on_until_it_stops()
	{
		Menu();
		Play("tap Play");
		// A 4-pixel drag must still count as a tap on Apple; a touch at the screen centre hits no
		// fruit, and a 300-pixel drag scrolls without picking, so the count stays at 1.
		Assert.Contains("BowlApple shown", Play("drag 90,150 94,150"));
		Assert.DoesNotContain(Play("tap 360,640"), line => line.StartsWith("Player selected"));
		Assert.DoesNotContain(Play("drag 600,150 300,150"), line => line.StartsWith("Player selected"));
		Assert.Equal(1, AppController.NoOfFruitSelected);
		var list = Script<FruitsScroller>("FruitList");
		// Right after the drag the position is at least 300; a second later the fling has carried
		// it further, and after another second it has stopped, so the two readings must match.
		var released = list.scrollBarPosition.x;
		Assert.True(released >= 300);
		Play("wait 1");
		var flung = list.scrollBarPosition.x;
		Assert.True(flung > released);
		Play("wait 1");
		Assert.Equal(flung, list.scrollBarPosition.x);
	}

	[Fact]
	public void Lists_pick_the_right_item_on_a_screen_of_another_size()
	{
		// Both sides are doubled, so the taps are too: 820,300 lands in the third fruit slot,
		// Cherry, and 960,1780 is twice 480,890, the toppings entry.
		Screen.width = 1440;
		Screen.height = 2560;
		Menu();
		Play("tap Play");
		Assert.Contains("BowlCherry shown", Play("tap 820,300"));
		Assert.Contains("ToppingList shown", Play("tap 960,1780"));
	}

	[Fact]
	public void Lists_send_no_click_for_an_empty_slot_of_their_last_row()
	{
		Menu();
		Play("tap Play");
		var fruits = Script<FruitsScroller>("FruitList");
		var categories = Script<ItemButtonScroller>("CategoryList");
		// Two fruits and three categories per row; after a frame with these counts, the scroll
		// positions bring a partial last row under the taps, which must then hit empty slots and
		// print nothing.
		fruits.parallelItems = 2;
		categories.parallelItems = 3;
		Play("wait 0.1");
		fruits.scrollBarPosition = new Vector2(260, 0);
		categories.scrollBarPosition = new Vector2(0, 290);
		Assert.DoesNotContain(Play("wait 0.1", "tap 600,55", "tap 200,880", "click 200,880"), line => line.StartsWith("Player selected") || line.StartsWith("Index Number"));
	}

	[Fact]
	public void Fruit_picks_count_even_when_repeated_and_Next_shows_once_per_five()
	{
		Menu();
		Play("tap Play");
		// Five taps on Apple count five picks, show Next once and wrap the count to 0; the sixth
		// tap counts 1 again.
		Assert.Single(Play(Enumerable.Repeat("tap 90,150", 5).ToArray()), "Next shown");
		Assert.Equal(0, AppController.NoOfFruitSelected);
		Play("tap 90,150");
		Assert.Equal(1, AppController.NoOfFruitSelected);
	}

	[Fact]
	public void Drags_dropped_off_their_target_go_back()
	{
		Choose();
		Play("tap Next");
		// Each position is read before a miss and must be the same after it.
		var apple = Shown("Apple").transform.position;
		Play("drag Apple 100,500");
		Assert.Equal(apple, Shown("Apple").transform.position);
		Play("drag Apple Water", "event AppleWashing AnimationEnd");
		var washed = Shown("WashedApple").transform.position;
		Play("drag WashedApple 100,500");
		Assert.Equal(washed, Shown("WashedApple").transform.position);

		Open(4);
		var piece = Shown("ApplePieces").transform.position;
		Play("drag ApplePieces 100,900");
		Assert.Equal(piece, Shown("ApplePieces").transform.position);

		Open(5);
		var sauce = Shown("Sauce").transform.position;
		// Dropping the sauce off the bowl must also hide the bowl's hint hand.
		Assert.Contains("BowlHand hidden", Play("drag Sauce 100,300"));
		Assert.Equal(sauce, Shown("Sauce").transform.position);
	}

	[Fact]
	public void Plate_item_of_type_1_locks_the_others_while_held_unlocks_them_on_a_miss_and_does_not_count()
	{
		Open(4);
		// FruitType 1 makes the apple lock the other pieces. Touches are fed by hand so the test
		// can look between touch start and release: while the apple is held the banana's collider
		// is off, and the release at 100,900, off the plate, turns it back on.
		Script<DragToPlate>("ApplePieces").FruitType = 1;
		var apple = Camera.main.WorldToScreenPoint(Shown("ApplePieces").transform.position);
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = apple } };
		Engine.Frame();
		Assert.False(Shown("BananaPieces").collider2D.enabled);
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(100, 900) } };
		Engine.Frame();
		// Clearing the touches stops later frames from seeing the ended touch again.
		Input.touches = new Touch[0];
		Assert.True(Shown("BananaPieces").collider2D.enabled);
		Assert.Contains("AppleOnPlate shown", Play("drag ApplePieces Plate"));
		// A real plating afterwards still shows the apple, but a type 1 piece must leave the count
		// at 0.
		Assert.Equal(0, AppController.NoOfFruitSelected);
	}

	[Fact]
	public void Whisk_mixes_only_while_over_the_bowl()
	{
		Open(5);
		Play("drag Sauce Bowl", "event SaucePouring AnimationEnd");
		// 610,100 is off the bowl: the whisk there must not start mixing, over the bowl the speed
		// is 1, and moving it back off sets 0.
		Assert.DoesNotContain("Mixing shown", Play("drag Whisk 610,100"));
		Assert.Contains("Mixing animation speed 1", Play("drag Whisk Bowl"));
		Assert.Contains("Mixing animation speed 0", Play("drag Whisk 610,100"));
	}

	[Fact]
	public void Menu_sound_and_music_buttons_do_nothing_off_level_0()
	{
		Menu();
		// With lvlNumber 1 the buttons are treated as off the menu, so both taps must print
		// nothing and leave both flags true.
		Script<Menubtn>("Sound").lvlNumber = 1;
		Script<Menubtn>("Music").lvlNumber = 1;
		Assert.Empty(Play("tap Sound", "tap Music"));
		Assert.True(AppController.isSound && AppController.isMusic);
	}

	[Fact]
	public void Back_is_greyed_and_ignores_taps_while_eating()
	{
		Open(6);
		Assert.Contains("Back colour RGBA(0.500, 0.500, 0.500, 1.000)", Play("tap Eat", "tap Back"));
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void Reset_clears_every_flag_it_names()
	{
		// The nine named flags and Fruit0 to Fruit10 are found by reflection and all set true,
		// while both fries flags are set false. Reset must clear every flag of the first group and
		// set the fries pair back to true.
		var cleared = new[] { "isCuttingDone", "isFruitsCuttingDone", "BurgerSelected", "ChickenFriesSelected", "FrenchFriesSelected", "MilkSelected", "SaladSelected", "SandwichSelected", "isEat" }
			.Concat(Enumerable.Range(0, 11).Select(i => "Fruit" + i)).Select(name => typeof(AppController).GetField(name)).ToArray();
		Open(6);
		foreach (var flag in cleared)
			flag.SetValue(null, true);
		AppController.isSpoonFriesActive = AppController.isPlateFriesActive = false;
		Play("tap Reset");
		Assert.All(cleared, flag => Assert.False((bool)flag.GetValue(null), flag.Name));
		Assert.True(AppController.isSpoonFriesActive && AppController.isPlateFriesActive);
	}

	[Fact]
	public void A_second_game_music_stays_silent_until_Back_clears_AudioBegin()
	{
		Choose();
		// While the game music is already under way, opening scene 2 again must not play a second
		// copy; Back stops it, so the next Play starts it again.
		Assert.DoesNotContain("GamePlaySound plays game music", Open(2));
		Assert.Contains("GamePlaySound stops game music", Play("tap Back"));
		Assert.Contains("GamePlaySound plays game music", Play("tap Play"));
	}

	[Fact]
	public void No_click_sound_while_music_is_off()
	{
		Menu();
		Play("tap Music");
		// With music off, no click may sound for a button tap, a fruit tap or a category click.
		Assert.DoesNotContain("AppController plays click", Play("tap Play", "tap 90,150", "click 480,890"));
	}
}
