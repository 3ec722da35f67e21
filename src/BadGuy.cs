/*
 * Moves an enemy toward its target each frame and ends the game once it passes z = -7. It also
 * tints the enemy by a speciality name, and highlights and selects it under the mouse.
 * BadGuyManager sets target, pizzaMakerManager, badGuyManager and speed after instantiation, and
 * its damage method lowers health against healthMax.
 */
using UnityEngine;

public class BadGuy : MonoBehaviour {

	private string weakness;

	public GameObject badGuySprite;

	public GameObject target;

	public PizzaMakerManager pizzaMakerManager;

	public BadGuyManager badGuyManager;

	public GameObject healthcontainer;

	private SpriteRenderer spr;

	private Color originalColor;

	public Transform pizzaTarget;

	public int badguyType = 1;

	public float speed = 1.0f;

	public float scale = 1.0f;

	public float health = 20f;

	public float healthMax = 20f;

	public void Awake()
	{
		spr = badGuySprite.GetComponent<SpriteRenderer>();
		originalColor = spr.color;
		// Captures the starting health, so the health bar scale health/healthMax begins at 1.
		healthMax = health;
		weakness = string.Empty;
	}
	
	// Use this for initialization
	void Start () {
		// A negative speed would make MoveTowards step away from the target, so it falls back to
		// 1.
		if(speed < 0f){
			speed = 1.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {

		var t = Vector3.MoveTowards(transform.position, target.transform.position,speed*Time.deltaTime);
		transform.position = t;

		//game over
		if(transform.position.z < -7){
			pizzaMakerManager.gameOver();
			speed=0f;
		}
	}

	public void setWeakness(string w){
		weakness = w;
		
		// Any other name, including empty, is stored but leaves the colour unchanged.
		if(weakness == "PEPPERONI"){
			renderer.material.color = new Color32(223,52,0,255);
		}
		if(weakness == "CHEESE"){
			renderer.material.color = new Color32(250,229,191,255);
		}
		if(weakness == "VEGGIE"){
			renderer.material.color = new Color32(66,160,66,255);
		}
		if(weakness == "HAWAIIAN"){
			renderer.material.color = new Color32(203,216,0,255);
		}
		if(weakness == "SUPREME"){
			renderer.material.color = new Color32(59,52,43,255);
		}

	}

	public string getWeakness(){
		return weakness;
	}

	public void die(){
		DestroyObject(gameObject);
	}

	void OnMouseEnter()
	{
		spr.color = Color.white;
		print("BadGuy Mouseover: "+spr.color);
	}
	
	void OnMouseExit()
	{
		spr.color = originalColor;
	}

	void OnMouseUp ()
	{
		print("Clicked BadGuy");
		pizzaMakerManager.setCurrentBadGuy(gameObject);
	}
}
