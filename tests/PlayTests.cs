/*
 * Plays the quiz board through Player: drawing a country at random or by continent, spelling it
 * with 24 letter tiles into the answer boxes, paying diamonds for continents, hints and skips, and
 * using the finish, picture and shop screens around it. A seed given to UnityEngine.Random,
 * directly or through NewBoard, fixes which country is drawn, and Player.Answer derives the
 * letters from that country's record, so assertions hold for whichever country the seed picks.
 * Tests start from the welcome balance of 20 diamonds and check both scene state and GameDatas:
 * current question, status and the available list.
 */
using System.Collections.Generic;
using Xunit;

public class PlayTests {
	[Fact]
	public void A_random_country_is_drawn_for_free_and_solved() {
		using (Player p = new Player()) {
			p.ToMenu();
			p.Tap("Menu/BTN_Play");
			Assert.True(p.Active("Select"));
			// Seeding right before Random makes the draw repeatable.
			UnityEngine.Random.InitState(1);
			p.Tap("Select/BTN_Random");
			Assert.False(p.Active("Select"));
			// A random draw costs nothing.
			Assert.Equal(20, p.Diamonds);

			int id = p.Country;
			string[] q = p.Question(id);
			string answer = p.Answer;
			// One empty box, shown as "_", per answer letter.
			Assert.Equal(new string('_', answer.Length), p.Boxes());
			// The first picture is named from field 0 of the record, the id and "_out".
			Assert.Equal(q[0] + "_" + id + "_out", p.SpriteOf("Play/OBJ_Pictures"));
			List<string> tiles = new List<string>();
			for (int i = 0; i < 24; i++) tiles.Add(p.TileAt(i).str_value);
			// Remove returns false for a missing letter, so the 24 tiles must hold every answer
			// letter, repeats included, with the rest as extra letters.
			foreach (char c in answer) Assert.True(tiles.Remove(c.ToString()));

			int tile = p.FreeTile(l => l == answer.Substring(0, 1));
			p.Tap(Player.Tile(tile));
			Assert.Equal(answer.Substring(0, 1) + new string('_', answer.Length - 1), p.Boxes());
			// A used tile loses its sprite.
			Assert.Null(p.SpriteOf(Player.Tile(tile)));

			p.Printed();
			p.Spell(answer.Substring(1));
			string printed = p.Printed();
			// Filling the last box wins at once: win sound, interstitial, name (field 4), capital
			// (field 5), status 1, id removed from available_Question and current question -1.
			Assert.Contains("sound: AUD_Win", printed);
			Assert.Contains("ads: interstitial shown", printed);
			Assert.Equal(q[4], p.Text("Play/OBJ_Content/TXT_Name"));
			Assert.Equal(q[5], p.Text("Play/OBJ_Content/TXT_Capital"));
			Assert.Equal(1, p.Datas.getQuestionStatus(id));
			Assert.DoesNotContain(id, p.Datas.available_Question);
			Assert.Equal(-1, p.Country);
			Assert.False(p.Active("Finish"));

			// The Finish layer and the reward come only after a delay; 1.5 s is enough: 20 + 1 =
			// 21.
			p.Wait(1.5f);
			Assert.True(p.Active("Finish"));
			Assert.Equal(21, p.Diamonds);
		}
	}

	[Fact]
	public void A_wrong_answer_fails_and_boxes_can_be_cleared() {
		using (Player p = new Player()) {
			p.NewBoard(2);
			string answer = p.Answer;
			p.Printed();
			p.SpellWrong();
			Assert.Contains("sound: AUD_Fail", p.Printed());
			// A full wrong answer plays the fail sound and leaves the status at 0.
			Assert.Equal(0, p.Datas.getQuestionStatus(p.Country));

			// Each box keeps the index of the tile it came from in buttonId, so tapping the box
			// frees that tile.
			int tile = p.BoxAt(0).buttonId;
			p.Tap(Player.Box(0));
			Assert.StartsWith("_", p.Boxes());
			Assert.True(p.TileAt(tile).isReady);
			// ClearBoxes empties the rest and gives back their tiles, after which the right
			// spelling still wins.
			p.ClearBoxes();
			p.Spell(answer);
			Assert.Contains("sound: AUD_Win", p.Printed());
		}
	}

	[Fact]
	public void The_board_in_progress_comes_back() {
		using (Player p = new Player()) {
			p.NewBoard(3);
			p.Spell(p.Answer.Substring(0, 2));
			string boxes = p.Boxes();
			// Snapshot after two letters: boxes such as "ab___" for a five-letter answer, and
			// tiles with '-' at the used ones.
			string tiles = Tiles(p);

			p.Tap("Play/BTN_Back");
			Assert.True(p.Active("Menu"));
			// With a board in progress, Play goes straight back to it and skips Select.
			p.Tap("Menu/BTN_Play");
			Assert.False(p.Active("Select"));
			Assert.Equal(boxes, p.Boxes());
			Assert.Equal(tiles, Tiles(p));

			// A restart on the same save restores both boxes and tiles, and the remaining letters
			// finish the country.
			p.Start();
			p.ToMenu();
			p.Tap("Menu/BTN_Play");
			Assert.Equal(boxes, p.Boxes());
			Assert.Equal(tiles, Tiles(p));
			p.Spell(p.Answer.Substring(2));
			Assert.Equal(-1, p.Country);
		}
	}

	/// <summary>
	/// One character per tile: its letter while ready, '-' once used; if tile 0 is used the string
	/// starts with '-'.
	/// </summary>
	private static string Tiles(Player p) {
		string s = "";
		for (int i = 0; i < 24; i++) s += p.TileAt(i).isReady ? p.TileAt(i).str_value : "-";
		return s;
	}

	[Fact]
	public void A_continent_costs_a_diamond() {
		using (Player p = new Player()) {
			p.ToMenu();
			p.Tap("Menu/BTN_Play");
			p.Tap("Select/BTN_Afr");
			// Each continent button asks before charging and names the continent; Close dismisses
			// without a charge.
			Assert.Equal("Use 1 Diamond to choose country\nin Africa?", p.Text("Confirm/TXT_Confirm"));
			p.Tap("Confirm/BTN_Close");
			Assert.False(p.Active("Confirm"));
			p.Tap("Select/BTN_Oce");
			Assert.Equal("Use 1 Diamond to choose country\nin Oceania?", p.Text("Confirm/TXT_Confirm"));
			p.Tap("Confirm/BTN_Ok");
			Assert.False(p.Active("Select"));
			// Ok draws from that continent only: Oceania ids are 178 to 188, and the balance drops
			// from 20 to 19.
			Assert.InRange(p.Country, 178, 188);
			Assert.Equal(19, p.Diamonds);
		}
	}

	[Fact]
	public void Without_diamonds_a_continent_leads_to_the_shop_and_back_to_select() {
		using (Player p = new Player()) {
			p.ToMenu();
			p.SetDiamonds(0);
			p.Tap("Menu/BTN_Play");
			p.Tap("Select/BTN_Asi");
			p.Tap("Confirm/BTN_Ok");
			// With 0 diamonds, confirming a continent offers the shop; Close returns to Select.
			Assert.Equal("Not enough Diamond. Get more?", p.Text("Confirm/TXT_Confirm"));
			p.Tap("Confirm/BTN_Close");
			Assert.True(p.Active("Select/BTN_Random"));
			p.Tap("Select/BTN_Eur");
			p.Tap("Confirm/BTN_Ok");
			// The second Ok accepts the shop offer: GetDiamond replaces Select, and closing it
			// brings Select back, not the menu.
			p.Tap("Confirm/BTN_Ok");
			Assert.True(p.Active("GetDiamond"));
			Assert.False(p.Active("Select"));
			p.Tap("GetDiamond/BTN_Close");
			Assert.True(p.Active("Select"));
			p.Tap("Select/BTN_Random");
			// Random still draws for free at a balance of 0.
			Assert.NotEqual(-1, p.Country);
			Assert.Equal(0, p.Diamonds);
		}
	}

	[Fact]
	public void A_continent_with_no_country_left_is_greyed_and_ignored() {
		using (Player p = new Player()) {
			for (int id = 178; id <= 188; id++) p.Datas.setQuestionStatus(id, 1);
			p.ToMenu();
			p.Tap("Menu/BTN_Play");
			// With all eleven Oceania countries solved, its button is tinted 0.6 grey and a tap
			// opens no confirm.
			Assert.Contains("Select/BTN_Oce: sprite BTN_Oce RGBA(0.60, 0.60, 0.60, 0.60)", p.Show());
			p.Tap("Select/BTN_Oce");
			Assert.False(p.Active("Confirm"));
		}
	}

	[Fact]
	public void Hints_cost_a_diamond_each() {
		using (Player p = new Player()) {
			p.NewBoard(4);
			string answer = p.Answer;
			// Close on the hint confirm charges nothing.
			p.Tap("Play/BTN_Hint");
			Assert.Equal("Use 1 diamond to show the next text?", p.Text("Confirm/TXT_Confirm"));
			p.Tap("Confirm/BTN_Close");
			Assert.Equal(20, p.Diamonds);
			p.Tap("Play/BTN_Hint");
			p.Tap("Confirm/BTN_Ok");
			// A hint fills the next box with the right letter in green, costs one diamond and
			// counts one in getCurrentDiamondUse.
			Assert.Equal(answer.Substring(0, 1), p.Boxes().Substring(0, 1));
			Assert.Equal(UnityEngine.Color.green, p.Get<UnityEngine.SpriteRenderer>(Player.Box(0) + "/OBJ_Text").color);
			Assert.Equal(19, p.Diamonds);
			Assert.Equal(1, p.Datas.getCurrentDiamondUse());

			// No wrong letter: nothing is charged.
			p.Tap("Play/BTN_FindWrong");
			p.Tap("Confirm/BTN_Ok");
			Assert.Equal(19, p.Diamonds);
			// Fills box 1 with a letter other than the answer's second one, so FindWrong has a box
			// to flag.
			p.Tap(Player.Tile(p.FreeTile(l => l != answer.Substring(1, 1))));
			p.Tap("Play/BTN_FindWrong");
			p.Tap("Confirm/BTN_Ok");
			// FindWrong colours the wrong box red and charges: 19 - 1 = 18.
			Assert.Equal(UnityEngine.Color.red, p.Get<UnityEngine.SpriteRenderer>(Player.Box(1) + "/OBJ_Text").color);
			Assert.Equal(18, p.Diamonds);

			// Tapping box 1 frees the wrong tile before the rest is spelled.
			p.Tap(Player.Box(1));
			p.Spell(answer.Substring(1));
			// Two diamonds used on this country give status 3 instead of 1.
			Assert.Equal(3, p.Datas.getQuestionStatus(p.Get<LayerPlayBehaviour>("Play").previousQues));
		}
	}

	[Fact]
	public void Skip_leaves_the_country_unsolved() {
		using (Player p = new Player()) {
			p.NewBoard(5);
			int id = p.Country;
			p.Tap("Play/BTN_Skip");
			p.Tap("Confirm/BTN_Close");
			// Closing the skip confirm keeps the same country.
			Assert.Equal(id, p.Country);
			p.Tap("Play/BTN_Skip");
			p.Tap("Confirm/BTN_Ok");
			// A confirmed skip returns to Select, clears the current question, leaves the country
			// at status 0 and costs a diamond: 20 - 1 = 19.
			Assert.True(p.Active("Select"));
			Assert.Equal(-1, p.Country);
			Assert.Equal(0, p.Datas.getQuestionStatus(id));
			Assert.Equal(19, p.Diamonds);
		}
	}

	[Fact]
	public void Without_diamonds_a_hint_leads_to_the_shop_and_back_to_the_board() {
		using (Player p = new Player()) {
			p.NewBoard(6);
			p.SetDiamonds(0);
			p.Tap("Play/BTN_Hint");
			p.Tap("Confirm/BTN_Ok");
			// The same low-balance confirm as for continents.
			Assert.Equal("Not enough Diamond. Get more?", p.Text("Confirm/TXT_Confirm"));
			p.Tap("Confirm/BTN_Ok");
			Assert.True(p.Active("GetDiamond"));
			p.Tap("GetDiamond/BTN_Close");
			// Closing the shop returns to the board, which still takes letters.
			Assert.False(p.Active("GetDiamond"));
			p.Spell(p.Answer.Substring(0, 1));
			Assert.Equal(p.Answer.Substring(0, 1), p.Boxes().Substring(0, 1));
		}
	}

	[Fact]
	public void Pictures_step_and_enlarge() {
		using (Player p = new Player()) {
			p.NewBoard(7);
			int id = p.Country;
			string region = p.Question(id)[0];
			p.Tap("Play/BTN_Previous");
			// Previous on the first of three pictures stays at 1/3.
			Assert.Equal("1/3", p.Text("Play/TXT_Progress"));
			p.Tap("Play/BTN_Next");
			// Picture 2 is the "_map" image and picture 3 the country's flag.
			Assert.Equal(region + "_" + id + "_map", p.SpriteOf("Play/OBJ_Pictures"));
			p.Tap("Play/BTN_Next");
			p.Tap("Play/BTN_Next");
			Assert.Equal("3/3", p.Text("Play/TXT_Progress"));
			Assert.Equal("SP_Flags[" + id + "]", p.SpriteOf("Play/OBJ_Pictures"));

			// Tapping the picture background enlarges it: blur and Close appear and the tiles hide
			// until Close.
			p.Tap("Play/OBJ_PicBack");
			Assert.True(p.Active("Play/OBJ_BlurBg"));
			Assert.True(p.Active("Play/BTN_Close"));
			Assert.False(p.Active(Player.Tile(0)));
			p.Tap("Play/BTN_Close");
			Assert.False(p.Active("Play/OBJ_BlurBg"));
			Assert.True(p.Active(Player.Tile(0)));

			// Arrow keys step like the buttons, and RightArrow on 3/3 stays there.
			p.Key("LeftArrow");
			Assert.Equal("2/3", p.Text("Play/TXT_Progress"));
			p.Key("RightArrow");
			p.Key("RightArrow");
			Assert.Equal("3/3", p.Text("Play/TXT_Progress"));
			Assert.Equal("SP_Flags[" + id + "]", p.SpriteOf("Play/OBJ_Pictures"));
			p.Key("Space");
			// Space shows the first picture of id + 1, and Z brings back the current country's
			// first picture.
			Assert.Equal(p.Question(id + 1)[0] + "_" + (id + 1) + "_out", p.SpriteOf("Play/OBJ_Pictures"));
			p.Key("Z");
			Assert.Equal(region + "_" + id + "_out", p.SpriteOf("Play/OBJ_Pictures"));
		}
	}

	[Fact]
	public void The_finish_screen_offers_next_video_and_share() {
		using (Player p = new Player()) {
			p.NewBoard(8);
			p.Spell(p.Answer);
			// Waiting 2 s brings the Finish layer, where the video adds a diamond: 20 + 1 win + 1
			// video = 22.
			p.Wait(2f);
			Assert.True(p.Active("Finish/BTN_Video"));
			p.Tap("Finish/BTN_Video");
			Assert.Equal("Received 1 Diamond\nfor watching video", p.Text("Message/TXT_Message"));
			Assert.Equal(22, p.Diamonds);
			p.Tap("Message/BTN_Ok");
			// The video button hides after one use.
			Assert.False(p.Active("Finish/BTN_Video"));
			p.Printed();
			p.Tap("Finish/BTN_Share_FB");
			Assert.Contains("facebook: shared", p.Printed());
			// Next leaves Finish for Select.
			p.Tap("Finish/BTN_Next");
			Assert.True(p.Active("Select"));
			Assert.False(p.Active("Finish"));
		}
	}

	[Fact]
	public void The_shop_opens_over_the_board() {
		using (Player p = new Player()) {
			p.NewBoard(9);
			p.Tap("Play/BTN_Diamond");
			Assert.True(p.Active("GetDiamond"));
			// The boxes leave Show while the shop is open and come back with sprite SP_Box after
			// it closes.
			Assert.DoesNotContain(p.Show(), l => l.StartsWith(Player.Box(0)));
			p.Tap("GetDiamond/BTN_Close");
			Assert.Contains(Player.Box(0) + ": sprite SP_Box", p.Show());
		}
	}

	[Fact]
	public void Back_returns_to_the_menu() {
		using (Player p = new Player()) {
			p.NewBoard(10);
			// The counter shows on the board; Back shows an interstitial and hides both the Play
			// layer and the counter.
			Assert.True(p.Active("GameControl/TXT_Diamond"));
			p.Printed();
			p.Tap("Play/BTN_Back");
			Assert.Contains("ads: interstitial shown", p.Printed());
			Assert.False(p.Active("Play"));
			Assert.False(p.Active("GameControl/TXT_Diamond"));
			p.Tap("Menu/BTN_Info");
			Assert.True(p.Active("Info"));
		}
	}

	[Fact]
	public void Every_country_solved_offers_another_game() {
		using (Player p = new Player()) {
			// With all 189 ids solved, Play offers the completion confirm, and offers it again
			// after Close.
			for (int id = 0; id < 189; id++) p.Datas.setQuestionStatus(id, 1);
			p.ToMenu();
			p.Tap("Menu/BTN_Play");
			Assert.Equal("Wow!! You completed this game!\nTry another challenge?", p.Text("Confirm/TXT_Confirm"));
			p.Tap("Confirm/BTN_Close");
			p.Tap("Menu/BTN_Play");
			Assert.True(p.Active("Confirm"));
			p.Printed();
			// Ok opens the developer's store page and leaves the menu usable.
			p.Tap("Confirm/BTN_Ok");
			Assert.Contains("open URL: https://play.google.com/store/apps/developer", p.Printed());
			p.Tap("Menu/BTN_Info");
			Assert.True(p.Active("Info"));
		}
	}
}
