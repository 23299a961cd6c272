using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the count of the upper skill every frame.
/// </summary>
public class ShangJiNeng : MonoBehaviour {
	public Text num;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		num.text = GameInfoController.shangJiNengNum+string.Empty;
	}
}
