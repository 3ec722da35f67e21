using UnityEngine;

public class BadGuyManager : MonoBehaviour {

	public GameObject pizzaMakerManager;

	public GameObject badGuyContainer;

	public GameObject scoreManager;

	public GameObject playerLocation;

	private int badGuyLimit; //how many at a time?
	private int badGuyCount;

	public Transform[] spawnPoints;

	private float spawnLineDist;//how far away in the grid spawns


	// Use this for initialization
	void Start () {
		badGuyLimit = 1;
		badGuyCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(badGuyCount < badGuyLimit) MakeNewBadGuy();

		//update threatlevel
		int killed = scoreManager.GetComponent<ScoreManager>().modKilled(0);
		// Thresholds only ever raise the limit: more than 3 kills allows 2 zombies at once, more
		// than 9 allows 3, more than 16 allows 4.
		if(killed > 3) badGuyLimit = 2;
		if(killed > 9) badGuyLimit = 3;
		if(killed > 16) badGuyLimit = 4;
	}

	public void damage(GameObject selectedBadGuy,float pizzaValue,int[] layerOn){
		BadGuy bgReference = selectedBadGuy.GetComponent<BadGuy>();
		
		float damageAmount=pizzaValue;
		//Weakness check
		var ps = new PizzaSpeciality(layerOn);
		var speciality = ps.CheckSpeciality();
		if(speciality != string.Empty){
			
			print("Determine Speciality Effect: " + speciality);
			if(speciality == bgReference.getWeakness()){
				//override damage
				damageAmount = 20f;
			}
		}
		
		bgReference.health -= damageAmount;
		
		//health bar=Local scale X
		float newHealth = bgReference.health / bgReference.healthMax;
		Vector3 t = new Vector3(newHealth,1f,1f);
		print("Healthbar: "+pizzaValue+":"+bgReference.health+":"+t);
		bgReference.healthcontainer.transform.localScale = t;
		
		//kill!
		if(bgReference.health <= 0f){
			kill(selectedBadGuy);
		}
	}

	//call the container's kill method since he has access to the pizzamanager
	public void kill(GameObject toKill){
		toKill.GetComponent<BadGuy>().die();
		scoreManager.GetComponent<ScoreManager>().modKilled(1);
		// Freeing a slot here lets Update spawn a replacement on the next frame.
		badGuyCount--;
		pizzaMakerManager.GetComponent<PizzaMakerManager>().setCurrentBadGuy(null);
	}

	private void MakeNewBadGuy(){
		print ("MakeNewBadGuy()");
		badGuyCount++;
		//add component to container
		GameObject newBG = (GameObject)Instantiate(Resources.Load("Prefab/BadGuy"));
		newBG.transform.SetParent(badGuyContainer.transform);
		int picked = Random.Range(0,spawnPoints.Length);
		newBG.transform.position = spawnPoints[picked].position;

		//get BadGuy component (script) to setup with
		//give him the pizzamanagerscript ref
		BadGuy bg = newBG.GetComponent<BadGuy>();
		bg.target = playerLocation;
		bg.pizzaMakerManager = pizzaMakerManager.GetComponent<PizzaMakerManager>();
		bg.badGuyManager = this;
		// badGuyLimit/4 is integer division, so the upper bound stays 1 until the limit reaches 4
		// and then becomes 2.
		bg.speed = Random.Range(1f,1+(badGuyLimit/4));
		
		//random-ish chance of wanting a speciality
		int addweak = Random.Range (0,5);
		if(addweak == 0){
			bg.setWeakness("CHEESE");
		} else if(addweak == 1){
			bg.setWeakness("PEPPERONI");
		} else if(addweak == 2){
			bg.setWeakness("HAWAIIAN");
		} else if(addweak == 3){
			bg.setWeakness("SUPREME");
		} else if(addweak == 4){
			bg.setWeakness("VEGGIE");
		} else {
			bg.setWeakness(string.Empty);
		}

	}
}
