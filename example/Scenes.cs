// The host's part that the scene files would hold: builds the two scenes from the game's classes
// (no art) and hands the billing stand-in to the game, as the platform's SDK would.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public const string home = "HomePage", game = "GamePage";

	public static void start()
	{
		// Must be set before any ErCiQueRen.quedingBtn call reaches IGamePay._user.pay.
		IGamePay._user = new BillingStandIn();
		// LoadLevel destroys every root object and then calls this. Any name other than home
		// builds the game scene.
		Engine.sceneLoader = name =>
		{
			if (name == home)
			{
				buildHome();
			}
			else
			{
				buildGame();
			}
		};
		Application.LoadLevel(home);
	}

	static GameObject obj(string name, GameObject parent, string tag = "Untagged")
	{
		// The GameObject constructor registers the object with Engine, so it is found once its
		// hierarchy is active.
		GameObject g = new GameObject(name) { tag = tag };
		if (parent != null)
		{
			g.transform.SetParent(parent.transform);
		}
		return g;
	}

	static T add<T>(string name, GameObject parent) where T : Component, new()
	{
		// AddComponent tries to wake the object. Under an inactive holder or root, Awake waits
		// until the root is activated or a copy is made.
		return obj(name, parent).AddComponent<T>();
	}

	/// <summary>Prefabs live under an inactive holder, so that only their copies run.</summary>
	static GameObject holder()
	{
		GameObject prefabs = obj("Prefabs", null);
		// Engine.live skips inactive hierarchies, so Find and the tag searches never return a
		// prefab. A copy keeps the prefab's own active flag, which is true, and sits at the root,
		// so it wakes.
		prefabs.SetActive(false);
		return prefabs;
	}

	/// <summary>A scene's objects are built under an inactive root, then woken together.</summary>
	static GameObject canvas()
	{
		GameObject root = obj("Canvas", null);
		// Activation wakes components and then children in order, so HomePage and GamePage get
		// Awake before their later siblings.
		root.SetActive(false);
		return root;
	}

	static void buildHome()
	{
		GameObject prefabs = holder(), root = canvas();
		GetItemsTips tips = add<GetItemsTips>("TanKuang", prefabs);
		tips.view = add<Text>("view", tips.gameObject);
		HomePage page = add<HomePage>("HomePage", root);
		page.tanKuang = tips.gameObject;
		page.isControllable = true;
		// A single ErCiQueRen prefab is shared by both packs.
		GameObject erCiQueRen = add<ErCiQueRen>("ErCiQueRen", prefabs).gameObject;
		for (int type = 0; type < 2; type++)
		{
			LiBaoInfo liBao = add<LiBaoInfo>("LiBao" + type, root);
			// Type 0 gives jiNeng1 1, jiNeng2 0, fuHuo 0 and price 0. Type 1 gives 2, 1, 1 and
			// price 6. Both packs give miaoZhunXian 1.
			liBao.type = type;
			liBao.code = "LiBao" + type;
			liBao.jiNeng1 = 1 + type;
			liBao.jiNeng2 = type;
			liBao.miaoZhunXian = 1;
			liBao.fuHuo = type;
			liBao.JiaGe = 6 * type;
			liBao.erCiQueRen = erCiQueRen;
			liBao.liBaoKai = obj("liBaoKai", liBao.gameObject);
			liBao.liBaoKai.SetActive(false);
			liBao.libaoGuan = obj("libaoGuan", liBao.gameObject);
			liBao.jiaGeKuang = add<Text>("jiaGe", liBao.gameObject);
			liBao.neiRong = add<Text>("neiRong", liBao.gameObject);
		}
		root.SetActive(true);
	}

	static Num01 num01(string name, GameObject parent, GameObject[] nums)
	{
		Num01 num = add<Num01>(name, parent);
		num.Nums = nums;
		num.m_NumWidth = 20;
		return num;
	}

	static void buildGame()
	{
		GameObject prefabs = holder(), root = canvas();
		GameObject effect = obj("effect", prefabs);
		// Twelve children named "0" to "11", shared by the brick's num01 and the OverPage's.
		GameObject[] nums = new GameObject[12];
		for (int i = 0; i < nums.Length; i++)
		{
			nums[i] = obj(i + string.Empty, prefabs);
		}
		Zhuan zhuan = add<Zhuan>("Zhuan", prefabs);
		GameObject brick = zhuan.gameObject;
		// Bricks and pickups share the "zhuan" tag, so one tag search returns both.
		brick.tag = "zhuan";
		brick.AddComponent<Image>();
		// The host's hit() reads this collider. Without it the collision would carry null.
		brick.AddComponent<Collider2D>();
		zhuan.effect = effect;
		zhuan.mingText = add<Text>("ming", brick);
		zhuan.sliderMing = add<Slider>("slider", brick);
		zhuan.numO1 = num01("num", brick, nums);
		GameObject pickup = add<QiuItems>("QiuItems", prefabs).gameObject;
		pickup.tag = "zhuan";
		pickup.AddComponent<Collider2D>();
		Qiu qiu = add<Qiu>("Qiu", prefabs);
		qiu.gameObject.tag = "qiu";
		qiu.effect = effect;
		qiu.gameObject.AddComponent<Rigidbody2D>();
		qiu.gameObject.AddComponent<AudioSource>();
		qiu.gameObject.AddComponent<Collider2D>();
		GameObject tishi = add<QiuJiaTiShi>("QiuJiaTiShi", prefabs).gameObject;

		GamePage page = add<GamePage>("GamePage", root);
		// One free skill use and one free refresh.
		page.jiNengNum = 1;
		page.refreshNum = 1;
		obj("QiuObj", root);
		// The host finds this floor by name when it sends the ball's last collision.
		obj("diMian", root, "diMian").AddComponent<Collider2D>();
		ZhuanKuaiObj field = add<ZhuanKuaiObj>("ZhuanKuaiObj", root);
		field.transform.localPosition = new Vector3(0, 300);
		// The brick comes first and the pickup second in the field's list.
		field.zhuans = new[] { brick, pickup };
		Pao pao = obj("Player", root, "Player").AddComponent<Pao>();
		pao.transform.localPosition = new Vector3(-125, -300);
		pao.qius = new[] { qiu.gameObject };
		pao.zhuanParent = field;
		MiaoZhunXian line = add<MiaoZhunXian>("MiaoZhunXian", pao.gameObject);
		pao.miaoZhunXian = line.gameObject;
		// Five dots, each given an Image.
		line.dies = new GameObject[5];
		for (int i = 0; i < line.dies.Length; i++)
		{
			line.dies[i] = add<MiaoZhunXian_Die>("die" + i, line.gameObject).gameObject;
			line.dies[i].AddComponent<Image>();
		}
		TuZi tuZi = add<TuZi>("kuang", root);
		tuZi.player = pao.gameObject;
		tuZi.viewText = add<Text>("viewText", tuZi.gameObject);
		tuZi.tishi = tishi;
		add<JiaQiuMusic>("JiaQiuMusic", root).gameObject.AddComponent<AudioSource>();

		OverPage over = add<OverPage>("OverPage", root);
		over.fuhuoText = add<Text>("fuhuoText", over.gameObject);
		over.refreshText = add<Text>("refreshText", over.gameObject);
		over.ttSpeak = add<Text>("ttSpeak", over.gameObject);
		over.guangGaoText = add<Text>("guangGaoText", over.gameObject);
		over.renWu = obj("renWu", over.gameObject);
		over.fuHuoBtns = obj("fuHuoBtns", over.gameObject);
		over.refreshBtns = obj("refreshBtns", over.gameObject);
		over.num01 = num01("num01", over.gameObject, nums);
		over.bg = over.gameObject.AddComponent<AudioSource>();

		JiNengQueRenPage queRen = add<JiNengQueRenPage>("JiNengQueRenPage", root);
		queRen.renWu = obj("renWu", queRen.gameObject);
		queRen.zi = add<Text>("zi", queRen.gameObject);
		queRen.shengNum = add<Text>("shengNum", queRen.gameObject);
		queRen.yunBi = add<Text>("yunBi", queRen.gameObject);
		BtnChangeTool btns = queRen.gameObject.AddComponent<BtnChangeTool>();
		btns.kuang = obj("kuang", queRen.gameObject);
		btns.btns = new[] { obj("btn0", queRen.gameObject), obj("btn1", queRen.gameObject), obj("btn2", queRen.gameObject) };
		for (int i = 0; i < btns.btns.Length; i++)
		{
			// The three buttons sit at x 0, 200 and 400, all at y -100.
			btns.btns[i].transform.localPosition = new Vector3(200 * i, -100);
		}
		add<JiNengView>("JiNengView", root);
		add<HelpView>("HelpView", root);
		add<HelpFangJiNnegPage>("HelpFangJiNnegPage", root);
		add<MiaoZhunXianPage>("MiaoZhunXianPage", root);
		add<CunDangPage>("CunDangPage", root);
		// Windows is the last child of the root, so its Awake runs after the other pages'.
		Windows windows = add<Windows>("Windows", root);
		windows.isControllable = true;
		windows.music = windows.gameObject.AddComponent<AudioSource>();
		root.SetActive(true);
	}
}
