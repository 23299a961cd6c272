using UnityEngine;

/// <summary>
/// Starts active in the scene and hides itself in Awake; a button hides it again.
/// </summary>
public class MiaoZhunXianPage : MonoBehaviour {
	public static MiaoZhunXianPage _instance;
	void Awake(){
		_instance = this;
		gameObject.SetActive (false);
	}
}
