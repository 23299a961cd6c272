/*
 * Runs a brick with hit points. setMint sets current and maximum hit points. Each ball collision
 * subtracts one, flashes the image for 0.05 s, adds fenXiShu to both score totals and refreshes
 * the text, slider and digits. At zero or below it spawns an effect and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Zhuan : MonoBehaviour {
	public GameObject effect;
	int ming=1;
	float allMing=1;
	public Text mingText;
	public Num01 numO1;
	public Slider sliderMing;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	}
	public void stopAnim(){
		GetComponent<Image>().color=new Color(1,1,1,1);
		CancelInvoke ("stopAnim");
	}
	public void beginAnim(){
		GetComponent<Image>().color=new Color(1,1,1,0);
		Invoke("stopAnim",0.05f);
	}
	public void setMint(int num){
		ming=num;
		allMing=num;
		changeMingNum ();
	}
	public int getMing(){
		return ming;
	}
	void changeMingNum(){
		if (mingText!=null) {
			mingText.text=ming+string.Empty;
		}
		if (sliderMing!=null) {
			// allMing is a float, so the result is a fraction: 3 of 4 hit points sets the slider
			// to 0.75.
			sliderMing.value=ming/allMing;
		}
		if(numO1!=null){
			numO1.SetText2(ming+string.Empty);
		}
	}
	void OnTriggerEnter2D(Collider2D other){

	}
	void OnCollisionEnter2D(Collision2D other){
		if (other.collider.tag=="qiu") {
			ming--;
			beginAnim();
			GameInfoController.fen=GameInfoController.fen+GameInfoController.fenXiShu;
			GameInfoController.lastFen=GameInfoController.lastFen+GameInfoController.fenXiShu;
			changeMingNum();
			if (ming<=0) {
				destoryObj();
			}
		}
	}
	public void destoryObj(){
		GameObject effect1=Instantiate(effect);
		effect1.transform.parent=gameObject.transform.parent;
		effect1.transform.localPosition=transform.localPosition;
		effect1.transform.localScale=Vector3.one;
		Destroy (gameObject);
	}
}
