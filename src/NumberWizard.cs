using UnityEngine;
using UnityEngine.UI;

public class NumberWizard : MonoBehaviour {
	public Text guessText;

	private int min = 1;
	private int max = 1000;
	private int guess = 500;

	// Use this for initialization
	void Start () {
		min = 1;
		max = 1000;
		StartGame();
	}

	void StartGame(){
		// Random.Range(int,int) excludes max, so raising it by one lets the top value be guessed.
		max++;
		NextGuess();
	}

	public void GuessHigher(){
		// Keeps the range on the current guess, so the same number can come up again.
		min = guess;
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
