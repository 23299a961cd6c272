using UnityEngine;

/// <summary>
/// Starts active in the scene and hides itself in Awake; a button hides it again.
/// </summary>
public class CunDangPage : MonoBehaviour {
	public static CunDangPage _instance;
	void Awake(){
		_instance = this;
		gameObject.SetActive (false);
	}
}
