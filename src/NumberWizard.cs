/*
 * Guesses a number from 1 to 1000 by picking at random between bounds that narrow each time the
 * player answers higher or lower.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberWizard : MonoBehaviour {
	public Text guessText;

	private int min = 1;
	private int max = 1000;
	private int guess = 500;

	// Use this for initialization
	void Start () {
		StartGame();
	}

	void StartGame(){
		min = 1;
		max = 1000;
		// Integer Random.Range excludes max, so max stays one above the highest possible answer;
		// GuessLower sets max = guess for the same reason.
		max++;
		NextGuess();
	}

	public void GuessHigher(){
		min = guess + 1;
		NextGuess();
	}
	
	public void GuessLower(){
		max = guess;
		NextGuess();
	}

	public void GuessCorrect(){
		StartGame();
	}

	void NextGuess(){
		guess = Random.Range(min,max);
		guessText.text = guess.ToString();
		print ("Is the number higher or lower than "+guess+"?");
		print ("Up = higher, down = lower, return = equal");
	}
	// Update is called once per frame
	void Update () {

	}

}
