/*
 * Follows the player object each frame and shows the ball count. QiuItems.destoryObj calls
 * createTishi on "kuang", which spawns a tishi 80 units to the right.
 */
using UnityEngine;
using UnityEngine.UI;

public class TuZi : MonoBehaviour {
	public GameObject player;
	public Text viewText;
	public GameObject tishi;
	// Use this for initialization
	void Start () {
	
	}
	public void createTishi(){
		GameObject item = GameObject.Instantiate (tishi);
		item.transform.parent = transform;
		item.transform.localScale = Vector3.one;
		item.transform.localPosition = Vector3.zero;
		item.transform.localPosition += new Vector3 (80, 0, 0);
	}
	// Update is called once per frame
	void Update () {
		transform.localPosition = player.transform.localPosition;
		viewText.text = "球 ×" + GameInfoController.nextPaoDan;
	}
}
