// Stands in for the Unity player: builds each scene in code as Unity would load it, passes on the
// clicks and mouse events typed on standard input, runs the frames and prints the screen as text.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Game seconds per frame; a wait runs the truncated count of frames, so "wait 0.01" gives 0.2,
	/// which truncates to no frames at all.
	/// </summary>
	const float FRAME = 0.05f;

	public static void Main(string[] args){
		Start(args.Length > 0 ? args[0] : "Pizza");
		string line;
		// Reading stops at end of input or once a quit request clears isPlaying.
		while(Application.isPlaying && (line = System.Console.ReadLine()) != null){
			Command(line);
		}
	}

	/// <summary>
	/// isPlaying is reset so that a quit from an earlier run does not stop this one, and the
	/// indexer overwrites the builders when Start is called again. LoadLevel only records the name;
	/// the scene is built during the first RunFrame inside Frame, which also prints it.
	/// </summary>
	public static void Start(string scene){
		Application.isPlaying = true;
		Application.levels["Pizza"] = PizzaScene;
		Application.levels["NumberWizard"] = NumberWizardScene;
		Application.LoadLevel(scene);
		Frame();
	}

	/// <summary>
	/// "wait SECONDS" runs the frames of that much game time; "OBJECT MESSAGE [VALUE]" is a click or a
	/// mouse event, sent to the first live object of that name. Then one frame, and the screen.
	/// </summary>
	public static void Command(string line){
		string[] words = line.Split(' ');
		// The lookup runs before the wait check; for a wait command its result goes unused.
		GameObject target = GameObject.Find(words[0]);
		if(words[0] == "wait"){
			for(int i = (int)(float.Parse(words[1], CultureInfo.InvariantCulture) / FRAME); i > 0 && Application.isPlaying; i--){
				Application.RunFrame(FRAME);
			}
		} else if(target == null || words.Length < 2){
			Debug.Log("Not sent, no such object or no message: " + line);
		} else {
			int number;
			// "PressedTopping 2" sends the int 2, "LoadLevel Pizza" sends the string, and a
			// two-word command sends null.
			object value = words.Length < 3 ? null : int.TryParse(words[2], out number) ? number : words[2];
			target.SendMessage(words[1], value);
		}
		// Every command ends with one more frame, even one that was not sent, so "wait 1" advances
		// one frame beyond its own count.
		Frame();
	}

	static void Frame(){
		Application.RunFrame(FRAME);
		Debug.Log("---- screen");
		// Disabled labels are left out, so a hidden label such as the game-over text only shows
		// once it is enabled.
		foreach(Text t in GameObject.FindObjectsOfType<Text>()){
			if(t.enabled) Debug.Log(t.gameObject.name + ": " + t.text);
		}
		foreach(Renderer r in GameObject.FindObjectsOfType<Renderer>()){
			SpriteRenderer s = r as SpriteRenderer;
			Debug.Log(r.gameObject.name + " " + r.transform.position + " " + r.transform.localScale + " " + (s != null ? s.color : r.material.color));
		}
	}

	/// <summary>
	/// The position is set first, and SetParent keeps the world position, so x, y and z are world
	/// coordinates. HealthContainer at (0, 2, 0) under BadGuy at the origin gets the local offset
	/// (0, 2, 0).
	/// </summary>
	static GameObject Make(string name, float x = 0f, float y = 0f, float z = 0f, Transform parent = null){
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		go.transform.SetParent(parent);
		return go;
	}

	static Text Label(string name){
		return Make(name).AddComponent<Text>();
	}

	/// <summary>
	/// Runs while the level is loading, so AddComponent calls no Awake here. Registering the BadGuy
	/// and layer prefabs removes them from the live scene, so the Awake pass after loading and the
	/// Start and Update passes all skip them.
	/// </summary>
	static void PizzaScene(){
		GameObject badGuy = Make("BadGuy");
		badGuy.AddComponent<Renderer>();
		BadGuy bg = badGuy.AddComponent<BadGuy>();
		bg.badGuySprite = Make("BadGuySprite", 0f, 0f, 0f, badGuy.transform);
		bg.badGuySprite.AddComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
		bg.healthcontainer = Make("HealthContainer", 0f, 2f, 0f, badGuy.transform);
		bg.healthcontainer.AddComponent<Renderer>();
		bg.pizzaTarget = Make("PizzaTarget", 0f, 1f, 0f, badGuy.transform).transform;
		Resources.Register("Prefab/BadGuy", badGuy);
		// The order gives the topping numbers that the tests press: 1 is Cheese, 2 is Pepperoni.
		foreach(string layer in new string[] { "Base", "Cheese", "Pepperoni", "Pepper", "Olive", "Mushroom", "Pineapple", "Ham", "Onion" }){
			GameObject prefab = Make("PizzaLayer" + layer);
			prefab.AddComponent<Renderer>();
			Resources.Register("Prefab/PizzaLayer" + layer, prefab);
		}

		ScoreManager sm = Make("ScoreManager").AddComponent<ScoreManager>();
		sm.score = Label("Score").gameObject;
		PizzaMakerManager pmm = Make("PizzaMakerManager").AddComponent<PizzaMakerManager>();
		pmm.PizzaLocation = Make("PizzaLocation", 0f, 1f, -6f).transform;
		pmm.scoreManager = sm.gameObject;
		pmm.gameOverText = Label("GameOverText");
		pmm.gameOverText.text = "GAME OVER";
		pmm.recipeText = Label("RecipeText");
		pmm.pizzaStatus = Label("PizzaStatus");
		BadGuyManager bgm = Make("BadGuyManager").AddComponent<BadGuyManager>();
		bgm.pizzaMakerManager = pmm.gameObject;
		bgm.badGuyContainer = Make("BadGuyContainer");
		bgm.scoreManager = sm.gameObject;
		bgm.playerLocation = Make("PlayerLocation", 0f, 1f, -8f);
		// Every spawn point sits at z 10, ahead of the player location at z -8.
		bgm.spawnPoints = new Transform[] { Make("SpawnPoint", -3f, 1f, 10f).transform, Make("SpawnPoint", 0f, 1f, 10f).transform, Make("SpawnPoint", 3f, 1f, 10f).transform };
		GameObject table = Make("PizzaTable", 0f, 0f, -6f);
		table.AddComponent<PizzaTable>();
		table.AddComponent<Renderer>();
		Make("LevelManager").AddComponent<LevelManager>();
	}

	static void NumberWizardScene(){
		Make("NumberWizard").AddComponent<NumberWizard>().guessText = Label("GuessText");
		Make("LevelManager").AddComponent<LevelManager>();
	}
}
