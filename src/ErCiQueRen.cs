using UnityEngine;

/// <summary>
/// 二次确认: asks once more before a gift pack is bought.
/// </summary>
public class ErCiQueRen : MonoBehaviour {
	string code;
	System.Action onPaid;

	public void setInfo(string code, System.Action onPaid){
		this.code = code;
		this.onPaid = onPaid;
	}
	/// <summary>
	/// 确认: pays through the billing and removes the dialog.
	/// </summary>
	public void quedingBtn(){
		IGamePay._user.pay (code, onPaid);
		Destroy (gameObject);
	}
	/// <summary>
	/// 取消
	/// </summary>
	public void quxiaoBtn(){
		Destroy (gameObject);
	}
}
