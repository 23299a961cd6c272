/*
 * Drives the game-over panel. viewInfo stops background music, shows the refresh-level choice and
 * starts a countdown; when it runs out, the panel switches to the revive choice. resetInfo
 * restarts the music and restores the character's position and animation. Awake loads the refresh
 * and revive prices from item info.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverPage : MonoBehaviour {
	public static OverPage _instance;
	//0=刷新关卡  1=复活
	public int type;
	public Text fuhuoText;
	public Text refreshText;
	public Text ttSpeak;
	public Text guangGaoText;
	public GameObject renWu;
	public GameObject fuHuoBtns;
	public GameObject refreshBtns;
	public Num01 num01;
	int fuhuoNum;
	public AudioSource bg;
	int timeDownNum=11;
	// Use this for initialization
	void Start () {
	
	}
	void Awake(){
		_instance = this;
		GameInfoController.isOver = false;
		gameObject.SetActive (false);
		ItemsInfo info = GameInfoController.getItemInfoForKey ("PDMMD16091806");
		ItemsInfo info2 = GameInfoController.getItemInfoForKey ("PDMMD16091807");
		if (info!=null) {
			GameInfoController.refreshClassBuy=int.Parse(info.price);
		}
		if (info2!=null) {
			GameInfoController.fuhuoBuy=int.Parse(info2.price);
		}
	}

	public void resetInfo(){
		bg.Play ();
		renWu.transform.localPosition = new Vector3 (0,0,0);
		if (GameInfoController.isLinJieXian) {
			GameInfoController.nextRoleAnim=10;
		}else{
			GameInfoController.nextRoleAnim=1;
		}
	}
	public void viewInfo(){
		bg.Stop ();
		// Cancels any countdown still running from an earlier showing, so two repeating calls
		// never overlap.
		refreshBtnClick ();
		type = 0;
		ttSpeak.text = "难度太大不爽了？宝宝可以重新刷新关卡难度呦~~";
		timeDownNum = 11;
		fuHuoBtns.SetActive (false);
		refreshBtns.SetActive (true);
		guangGaoText.text = "免费刷新\n剩余" + GamePage._instance.refreshNum + "次";
		refreshText.text = "刷新关卡" + GameInfoController.refreshClassBuy+"元";
		GameInfoController.nextRoleAnim=11;
		renWu.transform.localPosition = new Vector3 (-825,132,0);
		InvokeRepeating ("setDownTime", 0, 1);
	}
	/// <summary>
	/// Runs every second, with the first call immediate. It decrements before display, so starting
	/// from 11 the digits shown are 10 down to 0. At 0 the repeat is cancelled and fuHuo shows the
	/// revive buttons.
	/// </summary>
	void setDownTime(){
		timeDownNum--;
		if (timeDownNum==0) {
			refreshBtnClick();
			fuHuo();
		}
		num01.SetText2 (timeDownNum + string.Empty);
	}
	public void refreshBtnClick(){
		CancelInvoke ("setDownTime");
	}

	void fuHuo(){
		type = 1;
		fuHuoBtns.SetActive (true);
		refreshBtns.SetActive (false);
		ttSpeak.text = "伦家好想继续玩~~";
		GameInfoController.nextRoleAnim=2;
		renWu.transform.localPosition = new Vector3 (-825,178,0);
		fuhuoText.text = "复活需"+GameInfoController.fuhuoBuy+"元";
	}
	// Update is called once per frame
	void Update () {
		
	}
}
