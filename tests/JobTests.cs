/*
 * Plays each job of the game through GameTest's command host and checks the printed lines and
 * AppController's static flags. A test starts either from the loading screen, or with Open, which
 * jumps straight to a later scene. The base constructor restores the statics and clears the output
 * before each test. Play returns only the lines printed since its previous call, so any line a
 * test needs from setup must be taken from that call's result at once.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void Loading_opens_the_menu_after_seven_seconds_and_not_before()
	{
		// 6.9 seconds is just under the seven-second wait, so level 0 must still be loaded; the
		// further 0.2 seconds makes 7.1, the same total Menu waits, and crosses into scene 1.
		Play("wait 6.9");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("scene 1 loaded", Play("wait 0.2"));
	}

	[Fact]
	public void Menu_plays_its_music_and_Play_opens_scene_2_with_a_click()
	{
		// The menu music starts while Menu waits, so its line is checked in Menu's own output
		// rather than after the tap.
		Assert.Contains("MainMenuSound plays menu music", Menu());
		var played = Play("tap Play");
		Assert.Contains("AppController plays click", played);
		Assert.Contains("scene 2 loaded", played);
	}

	[Fact]
	public void Sound_button_stops_and_plays_the_menu_music_with_its_sprite()
	{
		Menu();
		// Two taps make a round trip: the first must clear isSound and show the off sprite, the
		// second must restore both, which proves the button toggles rather than just sets.
		var off = Play("tap Sound");
		Assert.Contains("MainMenuSound stops menu music", off);
		Assert.Contains("Sound sprite Sound off", off);
		Assert.False(AppController.isSound);
		var on = Play("tap Sound");
		Assert.Contains("MainMenuSound plays menu music", on);
		Assert.Contains("Sound sprite Sound", on);
		Assert.True(AppController.isSound);
	}

	[Fact]
	public void Music_button_turns_the_click_sounds_off_and_on_with_its_sprite()
	{
		Menu();
		// The first tap must clear isMusic and swap the sprite, the second must set both back.
		Assert.Contains("Music sprite Music off", Play("tap Music"));
		Assert.False(AppController.isMusic);
		Assert.Contains("Music sprite Music", Play("tap Music"));
		Assert.True(AppController.isMusic);
	}

	[Fact]
	public void Rate_and_more_games_open_their_store_pages()
	{
		Menu();
		// Assert.Single checks that each tap opens exactly one market link and returns it, so the
		// two links can then be compared.
		var rate = Assert.Single(Play("tap Rate"), line => line.StartsWith("open market://details?id="));
		var more = Assert.Single(Play("tap MoreGames"), line => line.StartsWith("open market://details?id="));
		Assert.NotEqual(rate, more);
	}

	[Fact]
	public void Fruit_list_tap_picks_a_fruit_and_the_fifth_pick_shows_Next()
	{
		Menu();
		Play("tap Play");
		// 90,150 is the first slot of the unscrolled list, Apple, and picking it must set Fruit0.
		Assert.Contains("BowlApple shown", Play("tap 90,150"));
		Assert.True(AppController.Fruit0);
		// Skip(1) taps the other four of FirstFive, so the fifth pick overall, Kiwi, is the one
		// expected to bring up Next.
		var picks = Play(FirstFive.Skip(1).ToArray());
		Assert.Contains("BowlKiwi shown", picks);
		Assert.Contains("Next shown", picks);
	}

	[Fact]
	public void Category_tap_or_click_shows_its_list_and_hides_the_other()
	{
		Menu();
		Play("tap Play");
		// y 890 is the category row, where x 480 is the toppings entry and x 200 the fruits entry;
		// each tap must log its index exactly once.
		var tapped = Play("tap 480,890");
		Assert.Contains("ToppingList shown", tapped);
		Assert.Contains("FruitList hidden", tapped);
		Assert.Single(tapped, line => line.StartsWith("Index Number Recieved"));
		var clicked = Play("click 200,890");
		Assert.Contains("FruitList shown", clicked);
		Assert.Contains("ToppingList hidden", clicked);
		// With a dialogue marked open, the click that worked before must no longer show the
		// topping list.
		AppController.isDialogue = true;
		Assert.DoesNotContain("ToppingList shown", Play("click 480,890"));
	}

	[Fact]
	public void Washing_takes_each_fruit_through_the_water_to_the_tray_and_the_fifth_shows_Next()
	{
		Choose();
		Play("tap Next");
		// Each fruit goes through three steps in order: the drag to the water shows the washing
		// animation, its AnimationEnd event shows the washed fruit, and only that washed fruit is
		// dragged to the tray.
		Assert.Contains("AppleWashing shown", Play("drag Apple Water"));
		Assert.Contains("WashedApple shown", Play("event AppleWashing AnimationEnd"));
		Assert.Contains("AppleOnTray shown", Play("drag WashedApple Tray"));
		foreach (var fruit in new[] { "Banana", "Cherry", "Grapes" })
			Play("drag " + fruit + " Water", "event " + fruit + "Washing AnimationEnd", "drag Washed" + fruit + " Tray");
		Assert.DoesNotContain("Next shown", Play());
		Assert.Contains("Next shown", Play("drag Kiwi Water", "event KiwiWashing AnimationEnd", "drag WashedKiwi Tray"));
	}

	[Fact]
	public void Cutting_hides_the_knife_blade_while_the_animation_runs()
	{
		Open(4);
		// The blade must hide when the board's animation starts and show again when it ends.
		Assert.Contains("Knife hidden", Play("event CuttingBoard AnimStart"));
		Assert.Contains("Knife shown", Play("event CuttingBoard AnimEnd"));
	}

	[Fact]
	public void Plating_the_fifth_counted_piece_shows_Next()
	{
		Open(4);
		Assert.Contains("AppleOnPlate shown", Play("drag ApplePieces Plate"));
		// Four plated pieces must leave Next hidden; Kiwi, the fifth, brings it up.
		Assert.DoesNotContain("Next shown", Play("drag BananaPieces Plate", "drag CherryPieces Plate", "drag GrapesPieces Plate"));
		Assert.Contains("Next shown", Play("drag KiwiPieces Plate"));
	}

	[Fact]
	public void Chosen_fruits_are_shown_on_a_later_screen()
	{
		Choose();
		Open(6);
		// Choose picked the first five fruits, which include Kiwi but not Pear; GameObject.Find
		// returns only active objects, so Pear's salad piece must come back null.
		Assert.NotNull(Shown("KiwiInSalad"));
		Assert.Null(Shown("PearInSalad"));
	}

	[Fact]
	public void Mixing_pours_the_sauce_then_whisks_while_over_the_bowl()
	{
		Open(5);
		// The sauce is poured first, and only the end of the pouring animation brings up the hint
		// hand for the whisk.
		Assert.Contains("SaucePouring shown", Play("drag Sauce Bowl"));
		Assert.Contains("WhiskHand shown", Play("event SaucePouring AnimationEnd"));
		var whisked = Play("drag Whisk Bowl");
		// The whisk held over the bowl must set the mixing speed to 1 and not to 0, which is set
		// once it leaves the bowl.
		Assert.Contains("Mixing animation speed 1", whisked);
		Assert.DoesNotContain("Mixing animation speed 0", whisked);
		var end = Play("event Mixing BeaterAnimEnd");
		Assert.Contains("NextHand shown", end);
		Assert.Contains("Whisk hidden", end);
	}

	[Fact]
	public void Lunch_box_shows_the_items_chosen_earlier()
	{
		// The flags are set before the scene loads so the lunch box finds them when it starts;
		// MilkSelected stays false, so the milk must not be shown.
		AppController.BurgerSelected = true;
		AppController.SandwichSelected = true;
		Open(6);
		Assert.NotNull(Shown("LunchBurger"));
		Assert.NotNull(Shown("LunchSandwich"));
		Assert.Null(Shown("LunchMilk"));
	}

	[Fact]
	public void Next_opens_its_scene()
	{
		Choose();
		Assert.Contains("scene 3 loaded", Play("tap Next"));
	}

	[Fact]
	public void Back_returns_to_the_menu_and_stops_the_game_music()
	{
		Choose();
		// Back from the fruit list must stop the game music as well as reopen the menu.
		var back = Play("tap Back");
		Assert.Contains("GamePlaySound stops game music", back);
		Assert.Contains("scene 1 loaded", back);
	}

	[Fact]
	public void Eat_hides_the_list_and_Reset_clears_the_choices_and_opens_scene_1()
	{
		Choose();
		Open(6);
		// Eat must hide the list and set isEat; Reset must then clear both isEat and the Fruit0
		// that Choose set.
		Assert.Contains("ItemList hidden", Play("tap Eat"));
		Assert.True(AppController.isEat);
		var reset = Play("tap Reset");
		Assert.Contains("scene 1 loaded", reset);
		Assert.Contains("GamePlaySound stops game music", reset);
		Assert.False(AppController.isEat || AppController.Fruit0);
	}

	[Fact]
	public void Milk_plays_its_sound_while_held_only_while_eating()
	{
		Open(6);
		// Before Eat, holding the milk for half a second must play nothing; after Eat the hold
		// plays the slurp and the release stops it.
		Assert.DoesNotContain("Milk plays slurp", Play("hold Milk 0.5"));
		Play("tap Eat");
		var drink = Play("hold Milk 0.5");
		Assert.Contains("Milk plays slurp", drink);
		Assert.Contains("Milk stops slurp", drink);
	}

	[Fact]
	public void Game_music_starts_once_and_plays_across_scenes()
	{
		// The game music may start on the menu or on the fruit list, so both outputs are searched
		// together. Moving on to scene 3 must then print no GamePlaySound line while its
		// AudioSource still plays.
		Assert.Contains("GamePlaySound plays game music", Menu().Concat(Play("tap Play")));
		var next = Play(FirstFive.Append("tap Next").ToArray());
		Assert.Contains("scene 3 loaded", next);
		Assert.DoesNotContain(next, line => line.StartsWith("GamePlaySound"));
		Assert.True(Script<AudioSource>("GamePlaySound").isPlaying);
	}

	[Fact]
	public void Effect_sound_plays_on_start_and_the_whisk_animation_plays_its_sound()
	{
		// Open returns the first 0.1 seconds of scene 5, where the sparkle must play at start.
		Assert.Contains("Sparkle plays sparkle", Open(5));
		Play("drag Sauce Bowl", "event SaucePouring AnimationEnd", "drag Whisk Bowl");
		Assert.Contains("Mixing plays whisk", Play("event Mixing StartSound"));
		Assert.Contains("Mixing stops whisk", Play("event Mixing StopSound"));
	}

	[Fact]
	public void Banner_is_requested_and_shown_once_by_the_first_BannerAdmob()
	{
		var menu = Menu();
		// Assert.Single with a value counts exact matches, so the banner must be loaded and shown
		// once; returning to the menu must add no further ad lines.
		Assert.Single(menu, "HandleAdLoaded event received.");
		Assert.Single(menu, "banner shown");
		var again = Play("tap Play", "tap Back");
		Assert.Contains("scene 1 loaded", again);
		Assert.DoesNotContain(again, line => line.StartsWith("HandleAd") || line == "banner shown");
	}

	[Fact]
	public void Interstitial_is_requested_when_its_scene_starts_and_shown_once_loaded()
	{
		// Open's lines and one further second are joined, so the load and the showing are counted
		// wherever they fall.
		var serving = Open(6).Concat(Play("wait 1"));
		Assert.Single(serving, "HandleInterstitialLoaded event received.");
		Assert.Single(serving, "interstitial shown");
	}

	[Fact]
	public void Tapjoy_connects_logs_and_asks_for_tap_points_and_an_ad_then_stops_listening()
	{
		var menu = Menu();
		Assert.Contains("Tapjoy: connect YOUR_TAPJOY_APP_ID", menu);
		Assert.Contains("C#: HandleTapjoyConnectSuccess", menu);
		Assert.Contains("Tapjoy: asks for tap points", menu);
		Assert.Contains("Tapjoy: asks for a display ad", menu);
		Assert.Contains("C#: Disabling and removing Tapjoy Events", Play("tap Play"));
		// Once the listeners are removed, a new connect request must no longer reach the C#
		// success handler.
		TapjoyPlugin.RequestTapjoyConnect("app", "key");
		Assert.DoesNotContain("C#: HandleTapjoyConnectSuccess", Play());
	}
}
