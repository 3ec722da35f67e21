/*
 * Drives the NumberWizard scene only through Program's commands and reads each guess from the
 * GuessText label. The helper answers honestly against a chosen number and keeps the range the
 * answers leave open, so each test checks that guesses stay inside that range until the wizard
 * names the number.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NumberWizardTests {

	static int Guess(){
		return int.Parse(GameObject.Find("GuessText").GetComponent<Text>().text);
	}

	// Answers truthfully until the wizard names the number; each guess must lie in what is left open.
	static void PlayFor(int number){
		int min = 1, max = 1000;
		for(int answers = 0; Guess() != number; answers++){
			Assert.InRange(Guess(), min, max);
			// The cap of 1000 answers makes a wizard that never converges fail the test instead of
			// looping forever.
			Assert.True(answers < 1000, "the number is never found");
			if(Guess() < number){
				min = Guess() + 1;
				Program.Command("NumberWizard GuessHigher");
			} else {
				max = Guess() - 1;
				Program.Command("NumberWizard GuessLower");
			}
		}
	}

	[Fact]
	public void ANewGameGuessesFrom1To1000(){
		Program.Start("NumberWizard");
		Assert.InRange(Guess(), 1, 1000);
	}

	[Fact]
	public void AnswersNarrowTheGuessesUntilTheNumberIsFound(){
		Program.Start("NumberWizard");
		PlayFor(777);
	}

	[Fact]
	public void CorrectStartsANewGameOverTheWholeRange(){
		Program.Start("NumberWizard");
		// 1000 sits at the top of the range and 1 at the bottom. After GuessCorrect, finding 1
		// only works if the new game again covers the whole range from 1 to 1000.
		PlayFor(1000);
		Program.Command("NumberWizard GuessCorrect");
		PlayFor(1);
	}
}
