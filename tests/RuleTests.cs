/*
 * Drives a Player harness through game data and board play to check the core rules. It covers how
 * question ids split into continent lists, how a board lays out a multi-word name, that hints
 * survive a restart, and which finish title a solve earns.
 */
using Xunit;

// The rules the jobs rest on: continent ranges, board layout, hint locks and finish titles.
public class RuleTests {
	[Fact]
	public void Continents_take_their_id_ranges_and_solved_ids_leave_them() {
		using (Player p = new Player()) {
			p.Wait(0.1f);
			GameDatas d = p.Datas;
			// The five continent counts add up to 189, so every question id falls in exactly one
			// continent list.
			Assert.Equal(new[] { 189, 54, 34, 43, 47, 11 }, new[] { d.available_Question.Count, d.available_Afr.Count,
				d.available_Ame.Count, d.available_Asi.Count, d.available_Eur.Count, d.available_Oce.Count });
			// Each list holds a consecutive id block: Africa 0..53, America 54..87, Asia 88..130,
			// Europe 131..177 and Oceania 178..188.
			Assert.Equal(new[] { 53, 54, 130, 131, 188 }, new[] { d.available_Afr[53], d.available_Ame[0], d.available_Asi[42],
				d.available_Eur[0], d.available_Oce[10] });
			d.RemoveQuestion(53);
			d.RemoveQuestion(54);
			Assert.DoesNotContain(53, d.available_Afr);
			Assert.DoesNotContain(54, d.available_Ame);
			// Removing one id drops the overall count and its own continent's count by one each.
			Assert.Equal(new[] { 187, 53, 33 }, new[] { d.available_Question.Count, d.available_Afr.Count, d.available_Ame.Count });
		}
	}

	[Fact]
	public void A_name_of_three_parts_takes_three_rows_and_a_space_is_no_box_to_fill() {
		using (Player p = new Player()) {
			// Only Sao Tome and Principe (39) is left to draw.
			for (int id = 0; id < 189; id++) {
				if (id != 39) p.Datas.setQuestionStatus(id, 1);
			}
			p.NewBoard(13);
			Assert.Equal(39, p.Country);
			Assert.Equal("saotomeandprincipe", p.Answer);
			Assert.Equal(0f, p.Scene.Find(Player.Box(0)).transform.position.y);
			// Box 3 holds the space after the first word, so it is never ready for a letter.
			Assert.False(p.BoxAt(3).isReady);
			// Boxes move down half a unit per row, so box 8 sits on the second row and box 11 on
			// the third.
			Assert.Equal(-0.5f, p.Scene.Find(Player.Box(8)).transform.position.y);
			Assert.Equal(-1f, p.Scene.Find(Player.Box(11)).transform.position.y);
			p.Spell(p.Answer);
			Assert.Equal(1, p.Datas.getQuestionStatus(39));
			p.Wait(2f);
			// A solve with no hints shows title sprite index 0.
			Assert.Equal("SP_OBJ_Title[0]", p.SpriteOf("Finish/OBJ_Title"));
		}
	}

	[Fact]
	public void A_hinted_letter_stays_locked_after_a_restart_and_lowers_the_title() {
		using (Player p = new Player()) {
			p.NewBoard(14);
			string answer = p.Answer;
			// Each confirmed hint reveals the next letter, so after two hints the first two boxes
			// are filled.
			p.Tap("Play/BTN_Hint");
			p.Tap("Confirm/BTN_Ok");
			p.Tap("Play/BTN_Hint");
			p.Tap("Confirm/BTN_Ok");

			p.Start();
			p.ToMenu();
			p.Tap("Menu/BTN_Play");
			Assert.Equal(answer.Substring(0, 2), p.Boxes().Substring(0, 2));
			// Hinted letters are drawn green.
			Assert.Equal(UnityEngine.Color.green, p.Get<UnityEngine.SpriteRenderer>(Player.Box(0) + "/OBJ_Text").color);
			p.Tap(Player.Box(0));
			// Tapping a hinted box leaves its letter in place.
			Assert.Equal(answer.Substring(0, 1), p.Boxes().Substring(0, 1));

			p.Spell(answer.Substring(2));
			// A solve that used hints is stored with status 3 and earns title index 1 instead of
			// 0.
			Assert.Equal(3, p.Datas.getQuestionStatus(p.Get<LayerPlayBehaviour>("Play").previousQues));
			p.Wait(2f);
			Assert.Equal("SP_OBJ_Title[1]", p.SpriteOf("Finish/OBJ_Title"));
		}
	}
}
