using UnityEngine;

/// <summary>
/// A pickup that adds one ball to the next volley when a ball touches it.
/// </summary>
public class QiuItems : MonoBehaviour {
	bool isDestroyed=false;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag=="qiu" && !isDestroyed) {
			destoryObj();
		}
	}
	public void destoryObj(){
		isDestroyed=true;
		JiaQiuMusic._instance.sound ();
		Destroy (gameObject);
		GameInfoController.nextPaoDan++;
		GameObject.Find ("kuang").GetComponent<TuZi> ().createTishi ();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
