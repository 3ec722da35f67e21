/*
 * Button-callable wrappers that log, then load a scene by name or quit the application.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public void LoadLevel (string name) {
		print ("load level "+name);
		Application.LoadLevel (name);
	}

	public void QuitRequest () {
		print ("quit request");
		Application.Quit ();
	}
}
