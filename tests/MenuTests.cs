/*
 * Drives the menu screens through Player, which builds a fresh scene on its own save folder, taps
 * scene paths and reads back texts, sprites, active state and printed lines. Each test sets up
 * state through GameDatas or static engine flags, reaches the menu with ToMenu, then checks both
 * scene objects and the log lines for ads, sounds, Facebook, store and URLs. Printed() clears the
 * log as it reads it, so a bare call before an action drops earlier lines and the next assertion
 * sees only that action's output. Start rebuilds the scene on the same folder, which lets tests
 * check what persists.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// Path of the i-th country cell on the Knowledge page; the index counts within the page shown,
	/// so Cell(13) on page 3 is a different country from Cell(13) on page 1.
	/// </summary>
	private static string Cell(int i) { return "Knowledge/POOL_BTN_Countries[" + i + "]"; }

	[Fact]
	public void Knowledge_counts_ranks_pages_and_browses_countries() {
		using (Player p = new Player()) {
			// Five countries get a status: ids 0 to 3 with four different values in the first
			// continent shown, and id 100 outside it, so the page counts below differ from the
			// total of five in the share text.
			p.Datas.setQuestionStatus(0, 1);
			p.Datas.setQuestionStatus(1, 3);
			p.Datas.setQuestionStatus(2, 5);
			p.Datas.setQuestionStatus(3, 7);
			p.Datas.setQuestionStatus(100, 1);
			p.ToMenu();
			// Drops the splash and welcome-gift output so the next assertion sees only what
			// opening Knowledge printed.
			p.Printed();
			p.Tap("Menu/BTN_Knowledge");
			Assert.Contains("ads: banner shown at the top", p.Printed());
			// The five texts are the counts for statuses 1, 3, 5 and 7 and the unsolved count of
			// the opening continent: one each for ids 0 to 3 and 50 unsolved, so it has 54
			// countries and id 100 is not among them.
			Assert.Equal("1 1 1 1 50", p.Text("Knowledge/TXT_RankS") + " " + p.Text("Knowledge/TXT_RankA") + " " + p.Text("Knowledge/TXT_RankB")
				+ " " + p.Text("Knowledge/TXT_RankC") + " " + p.Text("Knowledge/TXT_Unknow"));
			// 54 countries over three pages; page 3 has cells up to 13 filled and none at 14,
			// which fits 20 cells a page (20 + 20 + 14).
			Assert.Equal("1 / 3", p.Text("Knowledge/TXT_Page"));
			// A solved cell shows its own flag and a rank sprite that follows the status: status 1
			// gives rank 1, status 7 on cell 3 gives rank 4.
			Assert.Equal("SP_Flags[0]", p.SpriteOf(Cell(0) + "/OBJ_Flag"));
			Assert.Equal("SP_Ranks[1]", p.SpriteOf(Cell(0) + "/OBJ_Rank"));
			Assert.Equal("SP_Ranks[4]", p.SpriteOf(Cell(3) + "/OBJ_Rank"));
			// An unsolved cell shows flag 189, one past the last country id, and rank sprite 0.
			Assert.Equal("SP_Flags[189]", p.SpriteOf(Cell(4) + "/OBJ_Flag"));
			Assert.Equal("SP_Ranks[0]", p.SpriteOf(Cell(4) + "/OBJ_Rank"));

			// Three Next taps from page 1 still end on page 3, so Next stops at the last page.
			p.Tap("Knowledge/BTN_Next");
			p.Tap("Knowledge/BTN_Next");
			p.Tap("Knowledge/BTN_Next");
			Assert.Equal("3 / 3", p.Text("Knowledge/TXT_Page"));
			Assert.Equal("SP_Flags[189]", p.SpriteOf(Cell(13) + "/OBJ_Flag"));
			// Cells past the continent's last country keep no flag sprite.
			Assert.Null(p.SpriteOf(Cell(14) + "/OBJ_Flag"));
			p.Tap("Knowledge/BTN_Previous");
			Assert.Equal("2 / 3", p.Text("Knowledge/TXT_Page"));
			// Switching continent resets the paging: Oceania's 11 countries, none solved here, fit
			// on one page.
			p.Tap("Knowledge/BTN_Oce");
			Assert.Equal("1 / 1", p.Text("Knowledge/TXT_Page"));
			Assert.Equal("11", p.Text("Knowledge/TXT_Unknow"));
			p.Tap("Knowledge/BTN_Afr");

			// A solved country shows its letters and details, without hints or tiles.
			p.Tap(Cell(0));
			Assert.True(p.Active("Play"));
			Assert.False(p.Active("Play/BTN_Hint"));
			Assert.False(p.Active(Player.Tile(0)));
			Assert.Equal("algeria", p.Boxes());
			// The name text is field 4 of the country's semicolon-separated record in
			// POOL_Questions.
			Assert.Equal(p.Question(0)[4], p.Text("Play/OBJ_Content/TXT_Name"));
			Assert.Equal("Africa", p.Text("Play/OBJ_Content/TXT_Location"));
			p.Printed();
			p.Tap("Play/BTN_Back");
			Assert.True(p.Active("Knowledge"));
			// Going back from a solved country shows a banner, while going back from the unsolved
			// one below shows an interstitial.
			Assert.Contains("ads: banner shown", p.Printed());

			// An unsolved one gives nothing away.
			p.Tap(Cell(4));
			// The name shows as "?" and the first box shows sprite SP_Texts[26] in place of a
			// letter.
			Assert.Equal("?", p.Text("Play/OBJ_Content/TXT_Name"));
			Assert.Equal("SP_Texts[26]", p.SpriteOf(Player.Box(0) + "/OBJ_Text"));
			// Viewing a country from Knowledge leaves its status at 0.
			Assert.Equal(0, p.Datas.getQuestionStatus(4));
			p.Printed();
			p.Tap("Play/BTN_Back");
			Assert.Contains("ads: interstitial shown", p.Printed());

			// Each detail comes from its own field.
			p.Tap("Knowledge/BTN_Asi");
			p.Tap(Cell(12));
			// Both texts are joined with a space so one assertion checks them, area first.
			Assert.Equal("20,770 8,238,300", p.Text("Play/OBJ_Content/TXT_Area") + " " + p.Text("Play/OBJ_Content/TXT_Population"));
			p.Tap("Play/BTN_Back");

			p.Tap("Knowledge/BTN_Share");
			// The share counts all five solved ids, including id 100 outside Africa, out of 189
			// countries.
			Assert.Contains("facebook: shared \"I know 5 of 189 countries!\"", p.Printed());
			p.Tap("Knowledge/BTN_Back");
			Assert.False(p.Active("Knowledge"));
			// Show lists lines of "path: sprite name"; the menu's Play button being listed again
			// shows Back returned to the menu.
			Assert.Contains("Menu/BTN_Play: sprite BTN_Play", p.Show());
		}
	}

	[Fact]
	public void Options_toggle_sound_open_pages_and_log_in() {
		using (Player p = new Player()) {
			p.ToMenu();
			p.Tap("Menu/BTN_Option");
			// The diamond counter on GameControl is shown while the options panel is open and
			// hidden again on close.
			Assert.True(p.Active("GameControl/TXT_Diamond"));
			p.Tap("Option/BTN_Sound");
			// Sound value 1 means muted: the button takes sprite 1, and the Rate and More taps
			// below print no sound line.
			Assert.Equal(1, p.Datas.getSound());
			Assert.Equal("SP_BTN_Sound[1]", p.SpriteOf("Option/BTN_Sound"));
			p.Printed();
			// Rate opens the game's store page and More the developer page; both go to the log as
			// "open URL" lines.
			p.Tap("Option/BTN_Rate");
			p.Tap("Option/BTN_More");
			string printed = p.Printed();
			Assert.DoesNotContain("sound:", printed);
			Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.countriesquiz", printed);
			Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=Sample+Studio", printed);
			// A second tap sets sound back to 0, so the Facebook tap below plays the button sound.
			p.Tap("Option/BTN_Sound");
			Assert.Equal("SP_BTN_Sound[0]", p.SpriteOf("Option/BTN_Sound"));

			p.Printed();
			p.Tap("Option/BTN_Facebook");
			Assert.Contains("sound: AUD_Button", p.Printed());
			// After login the profile sprite is set from the Facebook picture path and the button
			// takes sprite 1; a second tap logs out and restores sprite 0.
			Assert.Equal("facebook/me/picture", p.SpriteOf("Option/OBJ_User_FB"));
			Assert.Equal("SP_BTN_Facebook[1]", p.SpriteOf("Option/BTN_Facebook"));
			p.Tap("Option/BTN_Facebook");
			Assert.Contains("facebook: logged out", p.Printed());
			Assert.Equal("SP_BTN_Facebook[0]", p.SpriteOf("Option/BTN_Facebook"));

			p.Tap("Option/BTN_Close");
			Assert.False(p.Active("GameControl/TXT_Diamond"));
			// Once the panel is closed, Show no longer lists its sound button.
			Assert.DoesNotContain("Option/BTN_Sound: sprite SP_BTN_Sound[0]", p.Show());
			p.Tap("Menu/BTN_Info");
			Assert.True(p.Active("Info"));
		}
	}

	[Fact]
	public void Reset_keeps_only_the_diamonds() {
		using (Player p = new Player()) {
			// Seed 11 fixes the drawn country; solving it and waiting past the finish delay raises
			// the balance from the welcome 20 to 21.
			p.NewBoard(11);
			p.Spell(p.Answer);
			p.Wait(2f);
			Assert.Equal(21, p.Diamonds);

			// Restarts so the reset runs from a freshly loaded menu.
			p.Start();
			p.ToMenu();
			p.Tap("Menu/BTN_Option");
			p.Tap("Option/BTN_ResetGame");
			Assert.Equal("Press Ok and re-open the game.\nYour progress will be lost.\nOnly keep your Diamond.", p.Text("Confirm/TXT_Confirm"));
			// Close dismisses the confirm without resetting; only Ok sets Engine.quit.
			p.Tap("Confirm/BTN_Close");
			Assert.False(p.Active("Confirm"));
			p.Tap("Option/BTN_ResetGame");
			p.Tap("Confirm/BTN_Ok");
			Assert.True(Engine.quit);

			// Starting again on the same folder shows no welcome message, so the gift is not given
			// twice; the balance is still 21 and all 189 countries are available again.
			p.Start();
			p.Wait(4f);
			Assert.False(p.Active("Message"));
			Assert.Equal(21, p.Diamonds);
			Assert.Equal(189, p.Datas.available_Question.Count);
		}
	}

	[Fact]
	public void The_shop_gives_a_diamond_for_a_video_and_sells_packs() {
		using (Player p = new Player()) {
			p.ToMenu();
			p.Tap("Menu/BTN_GetDiamond");
			// The diamond counter shows over the shop.
			Assert.True(p.Active("GameControl/TXT_Diamond"));
			p.Tap("GetDiamond/BTN_Free");
			// A full video adds one diamond, 20 + 1 = 21, and the shop's text stays hidden until
			// the message is closed.
			Assert.Equal("Received 1 Diamond\nfor watching video", p.Text("Message/TXT_Message"));
			Assert.False(p.Active("GetDiamond/OBJ_Text"));
			p.Tap("Message/BTN_Ok");
			Assert.True(p.Active("GetDiamond/OBJ_Text"));
			Assert.Equal(21, p.Diamonds);

			p.Printed();
			p.Tap("GetDiamond/BTN_50D");
			// With MarketPays false the store only logs the request and the balance stays 21.
			Assert.Contains("store: purchase of countriesquiz.50_diamonds_pack asked, not paid", p.Printed());
			Assert.Equal(21, p.Diamonds);

			// Static flag read by SoomlaStore; once true, each pack is paid: 21 + 50 + 120 + 400 =
			// 591.
			SoomlaStore.MarketPays = true;
			p.Tap("GetDiamond/BTN_50D");
			p.Tap("GetDiamond/BTN_120D");
			p.Tap("GetDiamond/BTN_400D");
			Assert.Equal(591, p.Diamonds);
			Assert.Equal("591", p.Text("GameControl/TXT_Diamond"));
			p.Tap("GetDiamond/BTN_Close");
			Assert.False(p.Active("GetDiamond"));
			Assert.False(p.Active("GameControl/TXT_Diamond"));

			// Restarting on the same save keeps 591, so bought diamonds persist.
			p.Start();
			p.Wait(0.1f);
			Assert.Equal(591, p.Diamonds);
		}
	}

	[Fact]
	public void A_video_not_shown_in_full_gives_nothing() {
		using (Player p = new Player()) {
			p.ToMenu();
			p.Tap("Menu/BTN_GetDiamond");
			// Advertisement.result and ready are static and choose how the next video ends.
			UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Skipped;
			p.Tap("GetDiamond/BTN_Free");
			Assert.Equal("The video was skipped", p.Text("Message/TXT_Message"));
			p.Tap("Message/BTN_Ok");
			UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Failed;
			p.Tap("GetDiamond/BTN_Free");
			Assert.Equal("The video failed to be shown", p.Text("Message/TXT_Message"));
			p.Tap("Message/BTN_Ok");
			UnityEngine.Advertisements.Advertisement.ready = false;
			p.Tap("GetDiamond/BTN_Free");
			Assert.Equal("No video available at the moment", p.Text("Message/TXT_Message"));
			// None of the three outcomes changes the welcome balance of 20.
			Assert.Equal(20, p.Diamonds);
		}
	}

	[Fact]
	public void No_ads_once_paid_hides_the_button_and_every_ad() {
		using (Player p = new Player()) {
			p.ToMenu();
			p.Tap("Menu/BTN_NoAds");
			// Without MarketPays the purchase is not paid and the button stays.
			Assert.Contains("not paid", p.Printed());
			Assert.True(p.Active("Menu/BTN_NoAds"));

			SoomlaStore.MarketPays = true;
			p.Tap("Menu/BTN_NoAds");
			Assert.False(p.Active("Menu/BTN_NoAds"));

			// After a restart the button stays hidden, so the purchase persists; Info, Play,
			// Random and Back, which show ads in other tests, then print no "ads:" line.
			p.Start();
			p.ToMenu();
			Assert.False(p.Active("Menu/BTN_NoAds"));
			p.Printed();
			p.Tap("Menu/BTN_Info");
			p.Tap("Info/BTN_Close");
			p.Tap("Menu/BTN_Play");
			p.Tap("Select/BTN_Random");
			p.Tap("Play/BTN_Back");
			Assert.DoesNotContain("ads:", p.Printed());
		}
	}

	[Fact]
	public void Info_opens_with_a_banner_and_closes() {
		using (Player p = new Player()) {
			p.ToMenu();
			p.Printed();
			p.Tap("Menu/BTN_Info");
			// Info shows a bottom banner and hides the menu's Play button; closing it removes the
			// banner and restores the button.
			Assert.Contains("ads: banner shown at the bottom", p.Printed());
			Assert.False(p.Active("Menu/BTN_Play"));
			p.Tap("Info/BTN_Close");
			Assert.Contains("ads: banner removed", p.Printed());
			Assert.False(p.Active("Info"));
			Assert.True(p.Active("Menu/BTN_Play"));
		}
	}

	[Fact]
	public void The_back_key_opens_the_exit_overlay() {
		using (Player p = new Player()) {
			p.ToMenu();
			p.Printed();
			p.Key("Escape");
			// The first Escape on the menu shows the Ads overlay with an interstitial instead of
			// quitting.
			Assert.True(p.Active("Ads"));
			Assert.Contains("ads: interstitial shown", p.Printed());
			p.Tap("Ads/BTN_Download");
			Assert.Contains("open URL: https://download.example/app", p.Printed());
			Assert.True(p.Active("Menu/BTN_Play"));
			Assert.False(Engine.quit);

			// The back key's ad was used: without one loaded, the key quits.
			p.Key("Escape");
			Assert.True(Engine.quit);

			// After a restart an ad is loaded again, so Escape shows the overlay; its Close button
			// quits.
			p.Start();
			p.ToMenu();
			p.Key("Escape");
			Assert.False(Engine.quit);
			p.Tap("Ads/BTN_Close");
			Assert.True(Engine.quit);
		}
	}

	[Fact]
	public void Sounds_play_only_while_sound_is_on() {
		using (Player p = new Player()) {
			// Sound starts at 0, which plays sounds: the wrong spelling logs both the button and
			// fail sounds.
			p.NewBoard(12);
			p.Printed();
			p.SpellWrong();
			string printed = p.Printed();
			Assert.Contains("sound: AUD_Button", printed);
			Assert.Contains("sound: AUD_Fail", printed);

			p.Datas.setSound(1);
			// Changing the saved value alone is not relied on: DefineSound makes GameController
			// apply it before the next taps.
			p.Get<GameController>("GameControl").DefineSound();
			p.ClearBoxes();
			p.SpellWrong();
			p.ClearBoxes();
			p.Spell(p.Answer);
			// previousQues holds the id just solved, since the current question is -1 after a win;
			// status 1 means solved with no diamond used, and nothing was logged while muted.
			Assert.Equal(1, p.Datas.getQuestionStatus(p.Get<LayerPlayBehaviour>("Play").previousQues));
			Assert.DoesNotContain("sound:", p.Printed());
		}
	}
}
