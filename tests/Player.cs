using System;
using System.Collections.Generic;
using System.IO;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the host's scene as a player does, on a fresh save folder, and reads what it printed.
public class Player : IDisposable {
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "quiz-test-" + Guid.NewGuid().ToString("N"));
	public Scene Scene;
	private readonly StringWriter output = new StringWriter();
	private readonly TextWriter console = Console.Out;

	public Player() {
		Console.SetOut(output);
		Start();
	}

	// Starts the program (again) on the same save.
	public void Start() {
		Scene = Scene.Build(Folder);
	}

	public void Dispose() {
		Console.SetOut(console);
		Directory.Delete(Folder, true);
	}

	// What was printed since the last call.
	public string Printed() {
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	public void Tap(string path) {
		Assert.True(Scene.Tap(path));
		Assert.Empty(Engine.errors);
	}
	public void Key(string name) {
		Assert.True(Scene.Key(name));
		Assert.Empty(Engine.errors);
	}
	public void Wait(float seconds) {
		Scene.Wait(seconds);
		Assert.Empty(Engine.errors);
	}
	public List<string> Show() { return Scene.Show(); }
	public string Text(string path) { return Scene.Find(path).GetComponent<GUIText>().text; }
	public string SpriteOf(string path) {
		Sprite sprite = Scene.Find(path).GetComponent<SpriteRenderer>().sprite;
		return sprite == null ? null : sprite.name;
	}
	public bool Active(string path) { return Scene.Find(path).activeInHierarchy; }
	public T Get<T>(string path) where T : class { return Scene.Find(path).GetComponent<T>(); }

	public GameDatas Datas { get { return Get<GameDatas>("GameControl"); } }
	public int Diamonds { get { return VirtualCurrencyStorage.GetBalance(StoreAsset.CURRENCY_DIAMOND); } }
	public void SetDiamonds(int n) {
		StoreInventory.TakeItem(StoreAsset.CURRENCY_DIAMOND_ID, Diamonds);
		StoreInventory.GiveItem(StoreAsset.CURRENCY_DIAMOND_ID, n);
	}

	// From the splash to a menu that takes input, past the welcome gift on a new save.
	public void ToMenu() {
		Wait(4f);
		if (Active("Message")) Tap("Message/BTN_Ok");
	}

	// Menu, Play, Random: the board of a country drawn with this seed.
	public void NewBoard(int seed) {
		ToMenu();
		Tap("Menu/BTN_Play");
		UnityEngine.Random.InitState(seed);
		Tap("Select/BTN_Random");
	}

	public int Country { get { return Datas.getCurrentQuestion(); } }
	public string[] Question(int id) { return Datas.POOL_Questions[id].Split(';'); }
	// The letters to spell for the country on the board.
	public string Answer {
		get {
			string[] q = Question(Country);
			return (q[1] + q[2] + q[3]).Replace(" ", "").ToLower();
		}
	}

	public static string Tile(int i) { return "Play/OBJ_POOL_Button/POOL_Buttons[" + i + "]"; }
	public static string Box(int i) { return "Play/OBJ_POOL_Box/POOL_Boxs[" + i + "]"; }
	public ButtonCharBehaviour TileAt(int i) { return Get<ButtonCharBehaviour>(Tile(i)); }
	public BoxBehaviour BoxAt(int i) { return Get<BoxBehaviour>(Box(i)); }

	public void Spell(string letters) {
		foreach (char c in letters) Tap(Tile(FreeTile(l => l == c.ToString())));
	}
	// Fills every empty box with a wrong letter.
	public void SpellWrong() {
		foreach (char c in Answer.Substring(AnswerLength())) Tap(Tile(FreeTile(l => l != c.ToString())));
	}
	// Taps every filled box, which gives its tile back.
	public void ClearBoxes() {
		for (int i = 0; i < 20; i++) {
			if (BoxAt(i).isReady) Tap(Box(i));
		}
	}
	public int FreeTile(Func<string, bool> letter) {
		for (int i = 0; i < 24; i++) {
			if (TileAt(i).isReady && Active(Tile(i)) && letter(TileAt(i).str_value)) return i;
		}
		throw new InvalidOperationException("no such tile");
	}
	private int AnswerLength() { return Get<LayerPlayBehaviour>("Play").answerLength; }

	// Ready boxes in order, as they show the answer.
	public string Boxes() {
		string s = "";
		for (int i = 0; i < 20; i++) {
			if (BoxAt(i).isReady) s += BoxAt(i).answer_value == "" || BoxAt(i).answer_value == "0" ? "_" : BoxAt(i).answer_value;
		}
		return s;
	}
}
