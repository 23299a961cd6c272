using UnityEngine;

/// <summary>
/// Starts active in the scene and hides itself in Awake; a button hides it again.
/// </summary>
public class HelpFangJiNnegPage : MonoBehaviour {
	public static HelpFangJiNnegPage _instance;
	void Awake(){
		_instance = this;
		gameObject.SetActive (false);
	}
	public void viewInfo(){
		gameObject.SetActive (true);
	}
}
