// Does the engine's part for the game: builds the objects its Unity scene would hold, with their
// inspector values set as Unity's loader sets them, then plays it: taps, keys, waiting, and a list of
// what is on screen. The host program and the tests both use it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Scene {
	public const float Step = 0.05f;	// one frame, in seconds

	private static readonly string[] LayerNames = {
		"Open", "Menu", "Play", "Select", "Knowledge", "Option", "GetDiamond", "Info", "Confirm", "Finish", "Message", "Ads" };
	private static readonly Dictionary<string, int> Sizes = new Dictionary<string, int> {
		{ "SP_Flags", 190 }, { "SP_Ranks", 5 }, { "SP_Texts", 27 }, { "SP_Logos", 8 }, { "SP_OBJ_Title", 3 },
		{ "POOL_BTN_Countries", 20 }, { "POOL_Boxs", 20 }, { "POOL_Buttons", 24 } };
	private static readonly Dictionary<string, Color> Colors = new Dictionary<string, Color> {
		{ "CLR_BTN_Touch", new Color(0.6f, 0.6f, 0.6f) }, { "CLR_BTN_Normal", Color.white },
		{ "CLR_Box_Touch", new Color(0.6f, 0.6f, 0.6f) }, { "CLR_Box_Normal", Color.white },
		{ "CLR_Text_Blur", new Color(0.5f, 0.5f, 0.5f) }, { "CLR_Text_Normal", Color.white } };
	private static readonly string[] ContentTexts = { "TXT_Name", "TXT_Location", "TXT_Capital", "TXT_Area", "TXT_Population" };

	private readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	private readonly List<string> paths = new List<string>();
	private GameObject gameControl;
	private int spots;

	public static Scene Build(string saveFolder) {
		Engine.Reset(saveFolder);
		Scene scene = new Scene();
		scene.Load();
		return scene;
	}

	public GameObject Find(string path) {
		return objects.TryGetValue(path, out GameObject found) ? found : null;
	}

	private void Load() {
		gameControl = New(null, "GameControl");
		GameDatas gameDatas = gameControl.AddComponent<GameDatas>();
		GameController gameController = gameControl.AddComponent<GameController>();
		gameControl.AddComponent<AudioSource>();
		GameObject camera = New(null, "Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraBehaviour>();
		New(null, "StartAppBackPlugin").AddComponent<StartAppBackPlugin>();

		List<MonoBehaviour> layers = new List<MonoBehaviour>();
		foreach (string name in LayerNames) {
			GameObject layer = New(null, name);
			MethodInfo add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(Type.GetType("Layer" + name + "Behaviour, Game"));
			layers.Add((MonoBehaviour)add.Invoke(layer, null));
		}
		Wire(gameDatas, gameControl, -1);
		Wire(gameController, gameControl, -1);
		foreach (MonoBehaviour layer in layers) {
			Wire(layer, layer.gameObject, -1);
			layer.gameObject.SetActive(layer.name == "Open");
		}
	}

	// Fills a behaviour's public fields: references to the scene's objects, a child object named after
	// each other GameObject field, placeholder art, colours and sizes.
	private void Wire(object behaviour, GameObject owner, int index) {
		foreach (FieldInfo f in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			string n = f.Name;
			Type t = f.FieldType;
			object value;
			if (t == typeof(GameObject)) {
				if (n == "OBJ_GameControl") value = gameControl;
				else if (n.StartsWith("OBJ_Layer_")) value = Find(n.Substring("OBJ_Layer_".Length));
				else value = Child(owner, n);
			} else if (t == typeof(GameObject[])) {
				GameObject parent = owner;
				if (n == "POOL_Boxs") parent = Child(owner, "OBJ_POOL_Box");
				if (n == "POOL_Buttons") parent = Child(owner, "OBJ_POOL_Button");
				GameObject[] items = new GameObject[Sizes[n]];
				for (int i = 0; i < items.Length; i++) items[i] = PoolItem(parent, n, i);
				value = items;
			} else if (t == typeof(GUIText)) {
				GameObject parent = Array.IndexOf(ContentTexts, n) >= 0 ? Child(owner, "OBJ_Content") : owner;
				GameObject text = New(parent, n);
				text.transform.position = NextSpot();
				value = text.AddComponent<GUIText>();
			} else if (t == typeof(Sprite)) {
				value = new Sprite(n);
			} else if (t == typeof(Sprite[])) {
				Sprite[] sprites = new Sprite[Sizes.TryGetValue(n, out int size) ? size : 2];
				for (int i = 0; i < sprites.Length; i++) sprites[i] = new Sprite(n + "[" + i + "]");
				value = sprites;
			} else if (t == typeof(Color)) {
				value = Colors[n];
			} else if (t == typeof(AudioClip)) {
				value = new AudioClip(n);
			} else if (t == typeof(string[])) {
				value = new string[189];
			} else if (t == typeof(List<int>)) {
				value = new List<int>();
			} else if (t == typeof(int) && index >= 0 && (n == "boxId" || n == "buttonId")) {
				value = index;
			} else {
				continue;
			}
			f.SetValue(behaviour, value);
		}
	}

	private GameObject Child(GameObject owner, string n) {
		GameObject found = Find(PathOf(owner) + "/" + n);
		if (found != null) return found;
		GameObject child = New(owner, n);
		if (n.StartsWith("BTN_") || n == "OBJ_PicBack") {
			child.transform.position = NextSpot();
			child.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
			child.AddComponent<SpriteRenderer>().sprite = new Sprite(n);
			if (n.StartsWith("BTN_")) Wire(child.AddComponent<ButtonBehaviour>(), child, -1);
		} else if (n != "OBJ_Content" && !n.StartsWith("OBJ_POOL_")) {
			// Pieces of boxes, tiles and country cells get their art from the game.
			SpriteRenderer renderer = child.AddComponent<SpriteRenderer>();
			if (Array.IndexOf(LayerNames, owner.name) >= 0) renderer.sprite = new Sprite(n);
		}
		return child;
	}

	private GameObject PoolItem(GameObject parent, string n, int i) {
		GameObject item = New(parent, n + "[" + i + "]");
		item.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
		item.AddComponent<SpriteRenderer>();
		MonoBehaviour behaviour;
		if (n == "POOL_Boxs") {
			// Unused boxes wait at (0, 5); the game lays out the others.
			item.transform.position = new Vector3(0f, 5f);
			item.AddComponent<Animator>();
			behaviour = item.AddComponent<BoxBehaviour>();
		} else if (n == "POOL_Buttons") {
			item.transform.position = NextSpot();
			item.AddComponent<Animator>();
			behaviour = item.AddComponent<ButtonCharBehaviour>();
		} else {
			item.transform.position = NextSpot();
			behaviour = item.AddComponent<ButtonCountryBehaviour>();
		}
		Wire(behaviour, item, i);
		return item;
	}

	// Each collider and text gets a spot of its own in the view (6 x 10 around the origin), off the
	// answer boxes' rows (y 0 to -1) and off (0, 5) where unused boxes wait.
	private Vector3 NextSpot() {
		int column = spots % 12, row = spots / 12;
		spots++;
		float y = row < 8 ? 4.25f - row * 0.5f : -1.75f - (row - 8) * 0.5f;
		return new Vector3(-2.75f + column * 0.5f, y);
	}

	private GameObject New(GameObject parent, string n) {
		GameObject o = new GameObject(n);
		string path = n;
		if (parent != null) {
			o.transform.parent = parent.transform;
			path = PathOf(parent) + "/" + n;
		}
		objects[path] = o;
		paths.Add(path);
		return o;
	}

	private string PathOf(GameObject o) {
		return o.transform.parent == null ? o.name : PathOf(o.transform.parent.gameObject) + "/" + o.name;
	}

	//-----------------------------------------------------------------------------------------------
	// Playing: what the host's commands do.
	public void Frame() {
		if (!Engine.quit) Engine.Frame(Step);
	}

	public void Wait(float seconds) {
		for (int i = 0; i < Math.Round(seconds / Step); i++) Frame();
	}

	// Pointer down on the object for one frame, up the next, then 1 s of frames.
	public bool Tap(string path) {
		GameObject o = Find(path);
		if (o == null) {
			Console.WriteLine("error: no object " + path);
			return false;
		}
		Engine.Press(o.transform.position);
		Frame();
		Engine.Release();
		Frame();
		Wait(1f);
		return true;
	}

	public bool Key(string name) {
		if (!Enum.TryParse(name, out KeyCode key)) {
			Console.WriteLine("error: no key " + name);
			return false;
		}
		Engine.KeyUp(key);
		Frame();
		Wait(1f);
		return true;
	}

	// One line for each active object inside the view that shows a text, a sprite or a collider.
	public List<string> Show() {
		List<string> lines = new List<string>();
		float height = Camera.main.orthographicSize, width = height * Camera.main.aspect;
		foreach (string path in paths) {
			GameObject o = objects[path];
			Vector3 p = o.transform.position;
			if (!o.activeInHierarchy || Math.Abs(p.x) >= width || Math.Abs(p.y) >= height) continue;
			GUIText text = o.GetComponent<GUIText>();
			SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
			if (text != null) {
				lines.Add(path + ": \"" + text.text.Replace("\n", "\\n") + "\"");
			} else if (renderer != null && renderer.sprite != null) {
				string color = renderer.color.Equals(Color.white) ? "" : " " + renderer.color;
				lines.Add(path + ": sprite " + renderer.sprite.name + color);
			} else if (o.GetComponent<Collider2D>() != null) {
				lines.Add(path);
			}
		}
		return lines;
	}
}
