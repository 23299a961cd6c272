/*
 * Manages the brick rows. Start restores a saved layout with DuDang or spawns a row with setCeng.
 * Each setCeng adds a row, lowers every "zhuan" object by 60 and then chooses among normal play, a
 * bottom-line warning and game over. fuhuo and refreshClass clear the lowest objects, hide the
 * game-over panel and resume play.
 */
using UnityEngine;

public class ZhuanKuaiObj : MonoBehaviour {
	/// <summary>
	/// Count of rows spawned; new bricks get currentCeng+1 hit points.
	/// </summary>
	public int currentCeng=0;
	public GameObject[] zhuans;
	bool isDaoDi=false;
	public static ZhuanKuaiObj _instance;
	// Use this for initialization
	void Start () {
		if (GameInfoController.isOldGame) {
			DuDang();
		}else{
			setCeng ();
		}
	}
	void Awake(){
		_instance = this;
		GameInfoController.isOver = false;
	}
	public void DuDang(){
		// Every entry before the last '|' is "name(x,y,hp)", matched against prefab names. The
		// last is "flag,score,balls,rows", where only "yes" enables the aim line. Non-integer
		// fields throw.
		string[] dd=GameInfoController.cunDang.Split('|');
		for (int i = 0; i < dd.Length; i++) {
			if (i!=dd.Length-1) {
				string[] ss=dd[i].Split('(',',',')');
				for (int j = 0; j < zhuans.Length; j++) {
					if (ss[0]==zhuans[j].name) {
						GameObject g=Instantiate(zhuans[j]);
						g.transform.parent=transform;
						g.transform.localScale=Vector3.one;
						g.transform.localPosition=new Vector3(int.Parse(ss[1]),int.Parse(ss[2]),0);
						if (g.GetComponent<Zhuan>()!=null) {
							g.GetComponent<Zhuan>().setMint(int.Parse(ss[3]));
						}
					}
				}

			}else{
				string[] ss=dd[i].Split(',');
				if (ss[0]=="yes") {
					GamePage._instance.hasMiaoZhunXian=true;
				}else{
					GamePage._instance.hasMiaoZhunXian=false;
				}
				GameInfoController.fen=int.Parse(ss[1]);
				GameInfoController.nextPaoDan=int.Parse(ss[2]);
				currentCeng=int.Parse(ss[3]);
			}
		}
	}
	public void setCeng(){
		int num = 0;
		isDaoDi = false;
		Resources.UnloadUnusedAssets ();
		GameInfoController.isLinJieXian = false;
		for (int i = 0; i < 13; i++) {
			// Each of 13 columns, at x = -372 + 61·i (from -372 to 360), gets a brick with a 1 in
			// 3 chance.
			num=Random.Range(0,3);
			if (num==0) {
				int index=Random.Range(0,zhuans.Length);
				// At higher ball counts, a draw of the last prefab is redrawn with chance (n-1)/n,
				// for example 2 in 3 when n is 3 and 9 in 10 above 109. The redraw can pick it
				// again.
				if (GameInfoController.nextPaoDan<40) {

				}else if (GameInfoController.nextPaoDan<65) {
					if (index==zhuans.Length-1 && Random.Range(0,1)!=0) {
						index=Random.Range(0,zhuans.Length);
					}
				}else if (GameInfoController.nextPaoDan<85) {
					if (index==zhuans.Length-1 && Random.Range(0,3)!=0) {
						index=Random.Range(0,zhuans.Length);
					}
				}else if (GameInfoController.nextPaoDan<95) {
					if (index==zhuans.Length-1 && Random.Range(0,5)!=0) {
						index=Random.Range(0,zhuans.Length);
					}
				}else if (GameInfoController.nextPaoDan<110) {
					if (index==zhuans.Length-1 && Random.Range(0,7)!=0) {
						index=Random.Range(0,zhuans.Length);
					}
				}else{
					if (index==zhuans.Length-1 && Random.Range(0,10)!=0) {
						index=Random.Range(0,zhuans.Length);
					}
				}
				GameObject g=Instantiate(zhuans[index]);
				g.transform.parent=transform;
				g.transform.localScale=Vector3.one;
				g.transform.localPosition=new Vector3(-372+61*i,0,0);
				if (g.GetComponent<Zhuan>()!=null) {
					g.GetComponent<Zhuan>().setMint(currentCeng+1);
				}
			}else{

			}
		}
		currentCeng++;
		// The new row starts at y 0 and shifts with the rest, so it lands at -60. A brick moving
		// from -420 to -480 sets the warning, and one moving from -540 to -600 ends the game.
		GameObject[] g2 = GameObject.FindGameObjectsWithTag ("zhuan");
		for (int i = 0; i < g2.Length; i++) {
			g2[i].transform.localPosition-= new Vector3(0,60);
			if (g2[i].transform.localPosition.y<=-600) {
				isDaoDi=true;
			}
			if (g2[i].transform.localPosition.y<=-480) {//-480
				GameInfoController.isLinJieXian=true;
			}
		}
		if (isDaoDi) {
			GameInfoController.isLinJieXian=false;
			GameInfoController.isOver=true;
			OverPage._instance.viewInfo();
			OverPage._instance.gameObject.SetActive(true);
		}else{
			if (GameInfoController.isLinJieXian) {
				GameInfoController.nextRoleAnim=10;
				HelpView._instance.viewHelp();
				HelpFangJiNnegPage._instance.viewInfo();
			}else{
				GameInfoController.nextRoleAnim=1;
			}
		}
	}
	public void fuhuo(){
		GameObject[] g = GameObject.FindGameObjectsWithTag ("zhuan");
		foreach (GameObject item in g) {
			// Only objects at -480 or below, the ones that triggered the warning or game over, are
			// removed; the rest stay where they are.
			if (item.transform.localPosition.y<=-480) {
				if (item.GetComponent<Zhuan>()!=null) {
						item.GetComponent<Zhuan>().destoryObj();
				}
				if (item.GetComponent<QiuItems>()!=null) {
					item.GetComponent<QiuItems>().destoryObj();
				}
			}
		}
		OverPage._instance.gameObject.SetActive (false);
		OverPage._instance.resetInfo ();
		isDaoDi=false;
		GameInfoController.isOver = false;
		GameObject.Find("Player").GetComponent<Pao>().miaoZhunXian.GetComponent<MiaoZhunXian>().resetMiaoZhunXian();
	}

	public void refreshClass(){
		// Unlike fuhuo, this also resets the row count to 4 and gives every remaining brick 2 hit
		// points.
		currentCeng = 4;
		GameObject[] gg = GameObject.FindGameObjectsWithTag ("zhuan");
		foreach (GameObject item in gg) {
			if (item.transform.localPosition.y<=-480) {
				if (item.GetComponent<Zhuan>()!=null) {
					item.GetComponent<Zhuan>().destoryObj();
				}
				if (item.GetComponent<QiuItems>()!=null) {
					item.GetComponent<QiuItems>().destoryObj();
				}
			}else{
				if (item.GetComponent<Zhuan>()!=null) {
					item.GetComponent<Zhuan>().setMint(2);
				}
			}
		}
		OverPage._instance.gameObject.SetActive (false);
		OverPage._instance.resetInfo ();
		isDaoDi=false;
		GameInfoController.isOver = false;
		GameObject.Find("Player").GetComponent<Pao>().miaoZhunXian.GetComponent<MiaoZhunXian>().resetMiaoZhunXian();
	}
	// Update is called once per frame
	void Update () {
	}
}
