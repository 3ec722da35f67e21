using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {

	public GameObject score;

	public int killed;

	// Use this for initialization
	void Start () {
		killed = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// The label is rewritten every frame from the counter.
		score.GetComponent<Text>().text = "Zombies Killed: "+killed.ToString();
	}

	/// <summary>
	/// Adds k and returns the new total; pass 0 to read it.
	/// </summary>
	public int modKilled(int k){
		killed += k;
		return killed;
	}
}
