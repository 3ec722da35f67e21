/*
 * Moves a thrown pizza one step per call, toward a target at 10 units per second or along +z
 * without one, spinning 5 degrees about y.
 */
using UnityEngine;

public class PizzaContainer : MonoBehaviour {

	private Vector3 rotateBy;

	// Use this for initialization
	void Start () {
		rotateBy = new Vector3(0,5,0);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void FlingIt(Transform target){
		Vector3 t;
		if(target != null) {
			t = Vector3.MoveTowards(transform.position,target.position,10f*Time.deltaTime);
		} else {
			t = new Vector3(transform.position.x,transform.position.y,transform.position.z + 10f*Time.deltaTime);
		}
		transform.position = t;
		transform.Rotate(rotateBy);
	}
}
