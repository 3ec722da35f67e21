/*
 * Builds the Pizza scene with Program.Start and plays it by typed commands, then reads labels and
 * component fields to check the outcome. Each test calls Start again, which replaces the previous
 * scene on its first frame. The scene, Resources and Application all live in static fields, so the
 * tests must not run at the same time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scenes live in the engine's static state, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PizzaTests {

	// The toppings, besides the base, of each specialty.
	static Dictionary<string, int[]> specialties = new Dictionary<string, int[]> {
		{ "CHEESE", new int[] { 1 } }, { "PEPPERONI", new int[] { 1, 2 } }, { "HAWAIIAN", new int[] { 1, 6, 7 } },
		{ "VEGGIE", new int[] { 1, 3, 4, 5, 8 } }, { "SUPREME", new int[] { 1, 2, 3, 4, 5, 7, 8 } } };

	static Text Label(string name){
		return GameObject.Find(name).GetComponent<Text>();
	}

	/// <summary>
	/// With two zombies alive this returns the first clone in scene order.
	/// </summary>
	static BadGuy Zombie(){
		return GameObject.Find("BadGuy(Clone)").GetComponent<BadGuy>();
	}

	/// <summary>
	/// Selects the zombie, presses each topping of the specialty it reports, then throws, so the
	/// hit should be the special one.
	/// </summary>
	static void ThrowWeakness(){
		Program.Command("BadGuy(Clone) OnMouseUp");
		foreach(int topping in specialties[Zombie().getWeakness()]) Program.Command("PizzaMakerManager PressedTopping " + topping);
		Program.Command("PizzaMakerManager ThrowPizza");
	}

	[Fact]
	public void ToppingsAddTheirValueOnceAndNotWhileThePizzaFlies(){
		Program.Start("Pizza");
		Program.Command("PizzaMakerManager PressedTopping 1");
		Program.Command("PizzaMakerManager PressedTopping 2");
		Program.Command("PizzaMakerManager PressedTopping 2");
		// Pepperoni is pressed twice yet listed once. The expected damage of 2.5 covers only
		// Cheese and Pepperoni.
		Assert.Equal("Pizza Damage: <color='RED'>2.5</color>\n\nCheese\nPepperoni\nClick a target,then click on Pizza to LAUNCH!", Label("RecipeText").text);
		Program.Command("PizzaMakerManager ThrowPizza");
		// Once the pizza has been thrown, a topping press must not reach the recipe.
		Program.Command("PizzaMakerManager PressedTopping 3");
		Assert.DoesNotContain("Pepper\n", Label("RecipeText").text);
	}

	[Fact]
	public void HoveringWhitensAZombieAndClickingNamesItsWeakness(){
		Program.Start("Pizza");
		SpriteRenderer sprite = Zombie().badGuySprite.GetComponent<SpriteRenderer>();
		Color original = sprite.color;
		Program.Command("BadGuy(Clone) OnMouseEnter");
		Assert.Equal(Color.white, sprite.color);
		Program.Command("BadGuy(Clone) OnMouseExit");
		Assert.Equal(original, sprite.color);
		Program.Command("BadGuy(Clone) OnMouseUp");
		Assert.Contains("This Zombie is weak against " + Zombie().getWeakness() + " specialty!", Label("RecipeText").text);
	}

	[Fact]
	public void APizzaHitsTheSelectedZombieOrFliesOnAndIsLost(){
		Program.Start("Pizza");
		BadGuy zombie = Zombie();
		Program.Command("BadGuy(Clone) OnMouseUp");
		Program.Command("PizzaMakerManager PressedTopping 2");
		Program.Command("PizzaMakerManager ThrowPizza");
		// Three seconds of frames lets the pizza land. The test then expects health 18 and a
		// health bar whose x scale has shrunk to 0.9.
		Program.Command("wait 3");
		Assert.Equal(18f, zombie.health);
		Assert.Equal(0.9f, zombie.healthcontainer.transform.localScale.x);
		ThrowWeakness();
		Assert.Equal("You made a " + zombie.getWeakness() + " special!", Label("PizzaStatus").text);
		Program.Command("wait 3");
		Assert.Equal(-2f, zombie.health);
		// A pizza thrown at a zombie that has died flies on past it. It should be beyond z 0 after
		// one second and back at the table position (0, 1, -6) two seconds later.
		Program.Command("PizzaMakerManager ThrowPizza");
		Program.Command("wait 1");
		Assert.True(GameObject.Find("PizzaContainer").transform.position.z > 0f);
		Program.Command("wait 2");
		Assert.Equal(new Vector3(0f, 1f, -6f), GameObject.Find("PizzaContainer").transform.position);
	}

	[Fact]
	public void ZombiesComeOneAtATimeThenTwoAfterFourKills(){
		Program.Start("Pizza");
		// Every spawn point sits at z 10, so a fresh zombie starts there; its material colour must
		// differ from white.
		Assert.Equal(10f, Zombie().transform.position.z);
		Assert.NotEqual(Color.white, Zombie().renderer.material.color);
		Program.Command("wait 1");
		Assert.True(Zombie().transform.position.z < 10f);
		// Only one zombie may be alive for each of the first four kills, and the score label
		// counts each kill.
		for(int killed = 1; killed <= 4; killed++){
			Assert.Single(GameObject.FindObjectsOfType<BadGuy>());
			ThrowWeakness();
			Program.Command("wait 3");
			Assert.Equal("Zombies Killed: " + killed, Label("Score").text);
		}
		Assert.Equal(2, GameObject.FindObjectsOfType<BadGuy>().Length);
	}

	[Fact]
	public void AZombieReachingThePlayerEndsTheGame(){
		Program.Start("Pizza");
		Assert.False(Label("GameOverText").enabled);
		// Twenty seconds is long enough for the zombie to walk from z 10 to the player at z -8;
		// after that, topping presses are ignored.
		Program.Command("wait 20");
		Assert.True(Label("GameOverText").enabled);
		Program.Command("PizzaMakerManager PressedTopping 1");
		Assert.DoesNotContain("Cheese", Label("RecipeText").text);
	}

	[Fact]
	public void LevelManagerSwitchesScenesAndQuits(){
		Program.Start("Pizza");
		// The scene name goes through as a string. The switch takes place in the frame that
		// Command runs after sending, so the checks right below already see the new scene.
		Program.Command("LevelManager LoadLevel NumberWizard");
		Assert.Null(GameObject.Find("RecipeText"));
		Assert.NotEqual(string.Empty, Label("GuessText").text);
		// An unknown name only logs a message, and the current scene stays.
		Program.Command("LevelManager LoadLevel Nowhere");
		Assert.NotNull(GameObject.Find("GuessText"));
		Program.Command("LevelManager LoadLevel Pizza");
		Assert.Null(GameObject.Find("GuessText"));
		Assert.NotNull(GameObject.Find("RecipeText"));
		Program.Command("LevelManager QuitRequest");
		// Start sets isPlaying back to true, so later tests are not stopped by this quit.
		Assert.False(Application.isPlaying);
	}

	[Fact]
	public void EachSpecialtyHasItsPatternAndOtherPizzasNone(){
		foreach(var specialty in specialties){
			int[] layers = new int[9];
			layers[0] = 1;
			foreach(int topping in specialty.Value) layers[topping] = 1;
			// Base plus exactly the listed toppings must produce the specialty's name.
			Assert.Equal(specialty.Key, new PizzaSpeciality(layers).CheckSpeciality());
		}
		// Base and Pepperoni without Cheese matches no specialty, so the result is the empty
		// string.
		Assert.Equal(string.Empty, new PizzaSpeciality(new int[] { 1, 0, 1, 0, 0, 0, 0, 0, 0 }).CheckSpeciality());
	}
}
