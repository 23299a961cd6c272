/*
 * Controls the player's cannon. FixedUpdate turns it with the horizontal axis while no shot, skill
 * or overlay is active, and quedingBtn fires one ball every 0.2 s. The two skill methods spawn
 * large volleys. Once firing has finished and no "qiu" object remains, FixedUpdate ends the turn:
 * it clears skill state, calls zhuanParent.setCeng to advance the bricks and moves the cannon to
 * overVector.
 */
using UnityEngine;

public class Pao : MonoBehaviour {
	public bool isFaShe;
	public GameObject[] qius;
	public ZhuanKuaiObj zhuanParent;
	bool faSheOver;
	public GameObject miaoZhunXian;
	int currentDan=0;
	float lastPoint=0;
	public float overVector;
	/// <summary>
	/// Number of balls in a normal shot, copied from GameInfoController.nextPaoDan when firing
	/// starts.
	/// </summary>
	int paoDan=2;
	// Use this for initialization
	void Start () {
		miaoZhunXian.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// Clamps x every frame, before any of the early returns below.
		if (transform.localPosition.x<-500) {
			transform.localPosition=new Vector3(-505,transform.localPosition.y,0);
		}
		if (transform.localPosition.x>255) {
			transform.localPosition=new Vector3(255,transform.localPosition.y,0);
		}
		if (GameInfoController.isOver) {
			return;
		}
		if (GamePage._instance.isJiNeng) {
			return;
		}
		if (MiaoZhunXianPage._instance.gameObject.activeSelf) {
			return;
		}
		if (OverPage._instance.gameObject.activeSelf) {
			return;
		}
	}

	public void quedingBtn(){
		if (GameInfoController.isOver) {
			return;
		}
		// A press after every ball is out explodes all balls still flying through Qiu.baozha,
		// which also destroys nearby bricks.
		if (faSheOver) {
			GameObject[] g= GameObject.FindGameObjectsWithTag("qiu");
			for (int i = 0; i < g.Length; i++) {
				g[i].GetComponent<Qiu>().baozha();
			}
		}
		if (GamePage._instance.isJiNeng) {
			return;
		}
		if (!isFaShe) {
			miaoZhunXian.SetActive(false);
			isFaShe=true;
			GameInfoController.lastFen=0;
			paoDan=GameInfoController.nextPaoDan;
			InvokeRepeating("faSheZidan",0,0.2f);
		}
	}

	public void jiNeng1(){
		isFaShe = true;
		faSheOver = false;
		miaoZhunXian.SetActive (false);
		InvokeRepeating ("jiNeng1FaShe", 0, 0.1f);
	}
	void jiNeng1FaShe(){
		GameObject g = Instantiate (qius [0]);
		g.transform.parent = GameObject.Find ("QiuObj").transform;
		g.transform.localPosition = new Vector3 (-125, 47, 0);
		g.transform.localScale = Vector3.one;
		g.GetComponent<Qiu> ().jiNeng ();
		currentDan++;
		if (currentDan == 100) {
			faSheOver = true;
			GameInfoController.nextArmsAnim=0;
			CancelInvoke ("jiNeng1FaShe");
		}
	}
	public void jiNeng2(){
		isFaShe = true;
		miaoZhunXian.SetActive (false);
		for (int i = 0; i < 10; i++) {
			GameObject g = Instantiate (qius [0]);
			g.transform.parent = GameObject.Find ("QiuObj").transform;
			g.transform.localPosition = new Vector3 (-425, 225, 0);
			g.transform.localScale = Vector3.one;
			g.GetComponent<Qiu> ().jiNeng2 ();
		}
		for (int i = 0; i < 10; i++) {
			GameObject g = Instantiate (qius [0]);
			g.transform.parent = GameObject.Find ("QiuObj").transform;
			g.transform.localPosition = new Vector3 (182, 225, 0);
			g.transform.localScale = Vector3.one;
			g.GetComponent<Qiu> ().jiNeng2 ();
		}
		for (int i = 0; i < 10; i++) {
			GameObject g = Instantiate (qius [0]);
			g.transform.parent = GameObject.Find ("QiuObj").transform;
			g.transform.localPosition = new Vector3 (-250, -80, 0);
			g.transform.localScale = Vector3.one;
			g.GetComponent<Qiu> ().jiNeng2 ();
		}
		for (int i = 0; i < 10; i++) {
			GameObject g = Instantiate (qius [0]);
			g.transform.parent = GameObject.Find ("QiuObj").transform;
			g.transform.localPosition = new Vector3 (-5, -80, 0);
			g.transform.localScale = Vector3.one;
			g.GetComponent<Qiu> ().jiNeng2 ();
		}
		faSheOver = true;
	}
	void faSheZidan(){
		GameObject g = Instantiate (qius [0]);
		g.transform.parent = GameObject.Find ("QiuObj").transform;
		g.transform.localPosition = new Vector3 (transform.localPosition.x, -278, 0);
		g.transform.localScale = Vector3.one;
		g.GetComponent<Qiu> ().FaShe ();
		currentDan++;
		// With paoDan 3, calls at 0, 0.2 and 0.4 s spawn three balls; the third sets faSheOver and
		// cancels the repeat.
		if (currentDan == paoDan) {
			faSheOver=true;
			CancelInvoke("faSheZidan");
		}
	}
	void FixedUpdate()
	{
		if (GameInfoController.isOver) {
			return;
		}
		if (MiaoZhunXianPage._instance.gameObject.activeSelf) {
			return;
		}
		// currentDan is reset here, so the next shot counts from zero.
		if (faSheOver && GameObject.FindGameObjectsWithTag("qiu").Length == 0)
		{
		
			currentDan=0;
			isFaShe = false;
			faSheOver=false;
			GamePage._instance.isJiNeng=false;
			GamePage._instance.resetJiNeng2();
			GamePage._instance.resetJiNeng1();
			zhuanParent.setCeng();
			transform.localPosition = new Vector3 (overVector,transform.localPosition.y,0);
			if (!GameInfoController.isOver) {
				GamePage._instance.changeExpression();
			}
		}
		if (GamePage._instance.isJiNeng) {
			return;
		}
		if (isFaShe){
			return;	
		}
		if (CunDangPage._instance.gameObject.activeSelf || HelpFangJiNnegPage._instance.gameObject.activeSelf){
			return;	
		}
		if (JiNengQueRenPage._instance.gameObject.activeSelf){
			return;	
		}
		// The aim line reappears once per turn, when it is hidden and enabled; all its segments
		// are reset to "over".
		if (!miaoZhunXian.activeSelf && GamePage._instance.hasMiaoZhunXian) {
			miaoZhunXian.SetActive(true);
			miaoZhunXian.GetComponent<MiaoZhunXian>().resetMiaoZhunXian();
		}
		float z = Input.GetAxis ("Horizontal");

		if (z < 0) {
			// The cannon turns 0.5 degrees per step only while the axis pushes further than on the
			// last step or is held at -1. Easing back toward zero does not turn it.
			if (z<lastPoint || z==-1) {
				transform.Rotate(new Vector3(0,0,0.5f));
			}
			lastPoint=z;
			// Euler z runs from 0 to 360, so 83 to 277 is the blocked downward range. Turning left
			// raises z, and 83.5 snaps back to 83.
			if (transform.rotation.eulerAngles.z>83) {
				if (transform.rotation.eulerAngles.z<277) {
					transform.rotation=Quaternion.Euler(new Vector3(0,0,83));
				}
			}
		}
		if (z > 0) {
			if (z>lastPoint || z==1) {
				transform.Rotate(new Vector3(0,0,-0.5f));
			}
			lastPoint=z;
			// Turning right wraps z from 0 to 359.5 and down, so 276.5 snaps to 277. The cannon
			// stays within 83 degrees of vertical on either side.
			if (transform.rotation.eulerAngles.z>83) {
				if (transform.rotation.eulerAngles.z<277) {
					transform.rotation=Quaternion.Euler(new Vector3(0,0,277));
				}
			}
		}
	}
}
