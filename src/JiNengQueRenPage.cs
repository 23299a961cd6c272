/*
 * Runs a confirmation panel shown before one of two skills fires. Awake registers the instance,
 * hides the panel and loads each skill's price from item info into shared GameInfoController
 * fields. viewInfo shows prompt, free-use count and cost, and resetInfo hides the panel and
 * restores the character.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiNengQueRenPage : MonoBehaviour {
	public static JiNengQueRenPage _instance;
	public GameObject renWu;
	public Text zi;
	public Text shengNum;
	public Text yunBi;
	string[] ziView=new string[]{"宝宝要释放棒棒糖绝技了，期待宝宝的表现吧~~","宝宝要召唤全屏乱弹绝技了，看宝宝秒杀全场~~"}; 
	// Use this for initialization
	void Awake () {
		_instance = this;
		yunBi.text = string.Empty;
		gameObject.SetActive (false);
		// When a key has no item info, the price keeps its current GameInfoController value;
		// int.Parse throws if the price is not an integer.
		ItemsInfo info = GameInfoController.getItemInfoForKey ("PDMMD16091802");
		ItemsInfo info2 = GameInfoController.getItemInfoForKey ("PDMMD16091803");
		if (info!=null) {
			GameInfoController.jiNeng1Buy=int.Parse(info.price);
		}
		if (info2!=null) {
			GameInfoController.jiNeng2Buy=int.Parse(info2.price);
		}

	}

	public void resetInfo(){
		yunBi.text = string.Empty;
		gameObject.SetActive (false);
		renWu.transform.localPosition = new Vector3 (0,0,0);
		if (GameInfoController.isLinJieXian) {
			GameInfoController.nextRoleAnim=10;
		}else{
			GameInfoController.nextRoleAnim=1;
		}
	}

	public void viewInfo(int type){
		gameObject.SetActive (true);
		GameInfoController.nextRoleAnim=11;
		renWu.transform.localPosition = new Vector3 (-825,132,0);
		// type indexes ziView, so only 0 and 1 are valid.
		zi.text = ziView [type];
		if (GamePage._instance.jiNengNum == 0) {
			gameObject.GetComponent<BtnChangeTool>().btns[1].SetActive(false);
		}else{
			shengNum.text="免费获取\n剩余"+GamePage._instance.jiNengNum+"次";
		}
		// Cost text appears only when the matching skill counter is zero; otherwise yunBi keeps
		// the empty text set by Awake or resetInfo.
		if (type==0 && GameInfoController.shangJiNengNum==0) {
			yunBi.text="技能消耗"+GameInfoController.jiNeng1Buy+"元";
		}
		if (type==1 && GameInfoController.xiaJiNengNum==0) {
			yunBi.text="技能消耗"+GameInfoController.jiNeng2Buy+"元";
		}
	}
	void Start () {
		
	}
	void Update () {
	
	}
}
