using UnityEngine;

/// <summary>
/// Shows or hides the skill view.
/// </summary>
public class JiNengView : MonoBehaviour {
	public static JiNengView _instance;
	// Use this for initialization
	void Start () {
	
	}
	void Awake(){
		_instance = this;
	}
	public void viewJiNeng(){
		gameObject.SetActive (true);
	}
	public void removeJiNeng(){
		gameObject.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
