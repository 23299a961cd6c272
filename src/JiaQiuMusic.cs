using UnityEngine;

/// <summary>
/// Plays the pickup sound; _instance is the last one to run Awake.
/// </summary>
public class JiaQiuMusic : MonoBehaviour {

	public static JiaQiuMusic _instance;
	// Use this for initialization
	void Start () {
	
	}
	void Awake(){
		_instance = this;
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void sound(){
		GetComponent<AudioSource> ().Play ();
	}
}
