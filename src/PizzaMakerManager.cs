/*
 * Builds pizzas from topping layers, throws them at the selected enemy and passes damage to that
 * enemy's BadGuyManager. pizzaState goes from PIZZA_BASE after NewPizza to PIZZA_THROWN after
 * ThrowPizza, and back to a new pizza when the throw lands or passes z = 16. gameOver sets it to
 * PIZZA_OVER. layerOn and pizzaValue record the current pizza: PressedTopping fills them,
 * PizzaSpeciality reads layerOn, and NewPizza resets both.
 */
using UnityEngine;
using UnityEngine.UI;

public class PizzaMakerManager : MonoBehaviour {

	public Transform PizzaLocation;

	public GameObject scoreManager;
	
	public Text gameOverText;

	public Text recipeText;

	public Text pizzaStatus;

	//make it a container we can fling
	private GameObject pizzaContainer = null;

	//pizza data structures
	//set controlled vars
	private int TOPPING_CHEESE = 1;
	/// <summary>
	/// These indices address layerOn, TOPPING_DAMAGE and TOPPING_NAME, and line up with the
	/// positions in PizzaSpeciality's tables.
	/// </summary>
	private int TOPPING_PEPPERONI = 2;
	private int TOPPING_PEPPER = 3;
	private int TOPPING_OLIVE = 4;
	private int TOPPING_MUSHROOM = 5;
	private int TOPPING_PINEAPPLE = 6;
	private int TOPPING_HAM = 7;
	private int TOPPING_ONION = 8;
	private int TOPPING_COUNT = 9;
	//set data
	public string[] TOPPING_NAME;
	public float[] TOPPING_ENABLED;
	public float[] TOPPING_DAMAGE;
	//other
	private float pizzaValue;
		
	//tracked boolean for pizza type/thrown/etc
	private int PIZZA_NONE = 0;
	private int PIZZA_BASE = 1;
	private int PIZZA_THROWN = 2;
	private int PIZZA_OVER = 99;
	public int pizzaState;// in Flux

	private int TOPPING_BASE = 0;
	private int layersApplied;

	//store
	private int[] layerOn;
	private GameObject selectedBadGuy;


	// Use this for initialization
	void Start () {
		pizzaStatus.text = string.Empty;
		gameOverText.enabled = false;

		// Sized to 9, so index 0 is TOPPING_BASE and 1 to 8 are toppings; index 0 keeps default
		// damage and name.
		TOPPING_ENABLED = new float[TOPPING_COUNT];
		TOPPING_DAMAGE = new float[TOPPING_COUNT];
		TOPPING_NAME = new string[TOPPING_COUNT];		
		
		layerOn = new int[TOPPING_COUNT];
		
		pizzaValue=0f;
		//enable default layers
		for(int i=0;i<TOPPING_COUNT;i++){
			TOPPING_ENABLED[i] = 1;
		}

		TOPPING_DAMAGE[TOPPING_CHEESE] = 0.5f;
		TOPPING_DAMAGE[TOPPING_PEPPERONI] = 2f;
		TOPPING_DAMAGE[TOPPING_PEPPER] = 2f;
		TOPPING_DAMAGE[TOPPING_OLIVE] = 1f;
		TOPPING_DAMAGE[TOPPING_MUSHROOM] = 1f;
		TOPPING_DAMAGE[TOPPING_PINEAPPLE] = 2f;
		TOPPING_DAMAGE[TOPPING_HAM] = 0.5f;
		TOPPING_DAMAGE[TOPPING_ONION] = 1.5f;

		TOPPING_NAME[TOPPING_CHEESE] = "Cheese";
		TOPPING_NAME[TOPPING_PEPPERONI] = "Pepperoni";
		TOPPING_NAME[TOPPING_PEPPER] = "Pepper";
		TOPPING_NAME[TOPPING_OLIVE] = "Olive";
		TOPPING_NAME[TOPPING_MUSHROOM] = "Mushroom";
		TOPPING_NAME[TOPPING_PINEAPPLE] = "Pineapple";
		TOPPING_NAME[TOPPING_HAM] = "Ham";
		TOPPING_NAME[TOPPING_ONION] = "Onion";

		selectedBadGuy = null;

		NewPizza();
	}
	
	// Update is called once per frame
	void Update () {
		// While thrown, the pizza steps toward the selected enemy's pizzaTarget, or along +z if
		// nothing is selected.
		if(pizzaState == PIZZA_THROWN){
		
			PizzaContainer pc = pizzaContainer.GetComponent<PizzaContainer>();

			if(selectedBadGuy!=null){
				print("pizzaTarget: "+selectedBadGuy.GetComponent<BadGuy>().pizzaTarget.position);
				pc.FlingIt(selectedBadGuy.GetComponent<BadGuy>().pizzaTarget);
			} else {
				pc.FlingIt(null);
			}

			// Past z = 16 is a miss. Within 0.5 units of the target is a hit, and damage gets this
			// pizza's pizzaValue and layerOn before NewPizza clears them.
			if(pc.transform.position.z > 16){
				DestroyObject(pizzaContainer);
				pizzaState = PIZZA_NONE;
				NewPizza();
			} else if(selectedBadGuy != null && Vector3.Distance(pc.transform.position,selectedBadGuy.GetComponent<BadGuy>().pizzaTarget.position) < 0.5f){
				
				//damage badguy
				selectedBadGuy.GetComponent<BadGuy>().badGuyManager.damage(selectedBadGuy,pizzaValue,layerOn);
				
				DestroyObject(pizzaContainer);
				pizzaState = PIZZA_NONE;
				NewPizza();
			}			
		}
		
	}

	//On Clicking a Pizza Toppings Button
	public void PressedTopping(int topping){
		//stop throwing pizza 'up' after it's thrown and it's moving towards it's target
		if(TOPPING_ENABLED[topping] >=0 && layerOn[topping] == 0 && pizzaState!=PIZZA_THROWN && pizzaState!=PIZZA_OVER){
			layersApplied++;
			// Incrementing first places each new layer 0.001 above the previous one; the base is
			// at 0.001.
			AddToPizza(topping,layersApplied);
			layerOn[topping] = 1;
			pizzaValue += TOPPING_DAMAGE[topping];
			updateRecipeText();
		}
		
	}

	//On Throwing a Pizza
	public void ThrowPizza(){
		print("Pizza Thrown.");

		//check specialty and alert of damage
		var ps = new PizzaSpeciality(layerOn);
		// The speciality is only announced here; BadGuyManager.damage checks it again to decide
		// the damage.
		var speciality = ps.CheckSpeciality();
		if(speciality != string.Empty){
			//keep the Status text from going away
			pizzaStatus.text = "You made a "+speciality+" special!";
		} else {
			pizzaStatus.text = string.Empty;
		}

		Vector3 rotateBy = new Vector3(-10,0,0);
		pizzaContainer.transform.Rotate(rotateBy);
		pizzaState = PIZZA_THROWN;
	}

	//Toppings to Pizza
	private void AddToPizza(int topping,int layeroffset){
		print ("Add to Pizza: "+TOPPING_NAME[topping]);
		GameObject t = GetPrefab(topping);
		if(t != null){
			// The float cast keeps layeroffset/1000 from truncating to zero; layer 3 sits 0.003
			// above PizzaLocation.
			Vector3 newPos = new Vector3(PizzaLocation.position.x,PizzaLocation.position.y+(float)layeroffset/1000,PizzaLocation.position.z);
			t.transform.position = newPos;
			t.transform.SetParent(pizzaContainer.transform);
		}
	}

	//update Label for Recipe
	private void updateRecipeText(){
		recipeText.text = "Pizza Damage: <color='RED'>"+pizzaValue+"</color>\n";
		//if targeting bg, display his weakness
		if(selectedBadGuy != null){
			string w = selectedBadGuy.GetComponent<BadGuy>().getWeakness();
			if(w != string.Empty){
				recipeText.text += "This Zombie is weak against "+w+" specialty!\n";
			}
		}
		for(int i=0; i<TOPPING_COUNT; i++){
			if(layerOn[i] > 0){
				recipeText.text += TOPPING_NAME[i]+"\n";
			}
		}
		recipeText.text += "Click a target,then click on Pizza to LAUNCH!";
	}

	//Get the Prefab from the Toppings type
	private GameObject GetPrefab(int p){
		string folder = "Prefab/";
		string prefab_file = string.Empty;
		// An index with no prefab leaves the path empty, so null is returned and AddToPizza skips
		// that layer.
		if(p == TOPPING_BASE) prefab_file = folder+"PizzaLayerBase";
		if(p == TOPPING_CHEESE) prefab_file = folder+"PizzaLayerCheese";
		if(p == TOPPING_PEPPERONI) prefab_file = folder+"PizzaLayerPepperoni";
		if(p == TOPPING_PEPPER) prefab_file = folder+"PizzaLayerPepper";
		if(p == TOPPING_OLIVE) prefab_file = folder+"PizzaLayerOlive";
		if(p == TOPPING_MUSHROOM) prefab_file = folder+"PizzaLayerMushroom";
		if(p == TOPPING_PINEAPPLE) prefab_file = folder+"PizzaLayerPineapple";
		if(p == TOPPING_HAM) prefab_file = folder+"PizzaLayerHam";
		if(p == TOPPING_ONION) prefab_file = folder+"PizzaLayerOnion";

		if(prefab_file != string.Empty){
			return (GameObject)Instantiate(Resources.Load(prefab_file));
		}
		return null;
	}

	//Make a new PizzaObject..
	private void NewPizza(){
		recipeText.text = string.Empty;
		pizzaValue=0f;

		for(int i=0;i<TOPPING_COUNT;i++){
			layerOn[i] = 0;
		}

		// Each pizza gets a new container at PizzaLocation; Update destroys the previous one
		// before calling here.
		pizzaContainer = new GameObject("PizzaContainer");
		pizzaContainer.transform.position = PizzaLocation.position;
		pizzaContainer.AddComponent<PizzaContainer>();
		//add base layer
		layersApplied = 1;
		// The base is layer 1 and sets layerOn[0], which every speciality table expects to be 1.
		layerOn[TOPPING_BASE] = 1;
		AddToPizza(TOPPING_BASE,layersApplied);
		
		updateRecipeText();

		//state change
		pizzaState = PIZZA_BASE;
	}
	
	//Set the selected BadGuy
	public void setCurrentBadGuy(GameObject bg){
		//piggyback for this
		pizzaStatus.text = string.Empty;
		selectedBadGuy = bg;
		updateRecipeText();
	}

	public void gameOver(){
		//show gameover
		gameOverText.enabled = true;
		// Blocks PressedTopping and leaves Update with nothing to act on.
		pizzaState = PIZZA_OVER;
	}
}
