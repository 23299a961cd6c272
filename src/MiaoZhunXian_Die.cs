using UnityEngine;

/// <summary>
/// One aim-line segment; it records whether a collider is still overlapping it.
/// </summary>
public class MiaoZhunXian_Die : MonoBehaviour {
	public string triggerType=string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
	}

	/// <summary>
	/// Exit resets to "over", so a segment stays "stay" only while something keeps touching it.
	/// </summary>
	void OnTriggerExit2D(Collider2D other){
			triggerType="over";
	}

	void OnTriggerStay2D(Collider2D other){
			triggerType="stay";
	}
	// Update is called once per frame
	void Update () {
	
	}
}
