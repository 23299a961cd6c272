using UnityEngine;

/// <summary>
/// Starts active in the scene and hides itself in Awake; a button hides it again.
/// </summary>
public class HelpView : MonoBehaviour {
	public static HelpView _instance;
	void Awake(){
		_instance = this;
		gameObject.SetActive (false);
	}
	public void viewHelp(){
		gameObject.SetActive (true);
	}
}
