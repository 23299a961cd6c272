using UnityEngine;
using UnityEngine.UI;

public class MiaoZhunXian : MonoBehaviour {
	public GameObject[] dies;
	/// <summary>
	/// Past every segment index, so all segments are solid while none reports "stay".
	/// </summary>
	int currentNum=37;
	void Start () {
	
	}
	public void resetMiaoZhunXian(){
		for (int i = 0; i < dies.Length; i++) {
			dies[i].GetComponent<MiaoZhunXian_Die>().triggerType="over";
		}
	}
	// Update is called once per frame
	void Update () {
		if (!GamePage._instance.hasMiaoZhunXian) {
			return;
		}
		// The first segment still overlapping a collider marks the cut; every segment before it is
		// drawn solid.
		currentNum=dies.Length;
		for (int i = 0; i < dies.Length; i++) {
			if (dies[i].GetComponent<MiaoZhunXian_Die>().triggerType=="stay") {
				currentNum=i;
				break;
			}
		}
		for (int i = 0; i < dies.Length; i++) {
			Color c = dies[i].GetComponent<Image>().color;
			if (i<currentNum) {
				dies[i].GetComponent<Image>().color=new Color(c.r,c.g,c.b,1);
			}else{
				// Alpha 0.01 rather than 0 keeps the segment faint but still drawn.
				dies[i].GetComponent<Image>().color=new Color(c.r,c.g,c.b,0.01f);
			}
		}
	}
}
