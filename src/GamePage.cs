using UnityEngine;

/// <summary>
/// The game scene's state: the aim line, the free skill uses and refreshes, and the skill volley.
/// </summary>
public class GamePage : MonoBehaviour {
	public static GamePage _instance;
	public bool hasMiaoZhunXian;
	//免费技能剩余次数
	public int jiNengNum;
	//免费刷新剩余次数
	public int refreshNum;
	public bool isJiNeng;

	void Awake(){
		_instance = this;
	}
	public void resetJiNeng1(){
		JiNengView._instance.removeJiNeng ();
	}
	public void resetJiNeng2(){
		JiNengQueRenPage._instance.resetInfo ();
	}
	/// <summary>
	/// A volley that scored nothing shows the pleading face; otherwise setCeng's choice stays.
	/// </summary>
	public void changeExpression(){
		if (GameInfoController.lastFen == 0) {
			GameInfoController.nextRoleAnim = 2;
		}
	}
}
