/*
 * Checks the pages around play: save and resume, gift packs and billing, the menu frame moved by
 * arrows, key routing through Windows, the aim line, digit layout, resource loading and the skill
 * views. Each case starts through Play, which gives it its own PlayerPrefs file. Before reading
 * stored values back, the tests assign PlayerPrefs.path to itself, so what they check is what the
 * file holds.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PageTests
{
	[Fact]
	public void aSaveResumesTheSameBricksScoreBallsAndLayerThroughTheContinueButton()
	{
		Play.home();
		// With an empty save the continue button must leave the home scene loaded.
		HomePage._instance.jiXuBtn();
		Assert.Equal(Scenes.home, Engine.loadedLevel);

		const string save = "Zhuan(-372,-60)3|QiuItems(-311,-60)0|Zhuan(-250,-120)1|yes,120,2,7";
		Play.game(save);
		Assert.Equal(120, GameInfoController.fen);
		Assert.Equal(2, GameInfoController.nextPaoDan);
		Assert.Equal(7, ZhuanKuaiObj._instance.currentCeng);
		Assert.True(GamePage._instance.hasMiaoZhunXian);
		// gameCunDang must write back exactly the string that was loaded, object for object, so
		// the save format round-trips.
		GameInfoController.gameCunDang();
		Assert.Equal(save, GameInfoController.cunDang);
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal(save, PlayerPrefs.GetString("cunDang"));
	}

	[Fact]
	public void theFreePackDropsItsItemsAndTheyAreKeptAcrossARestart()
	{
		Play.home();
		Engine.Frame();
		LiBaoInfo pack = GameObject.Find("LiBao0").GetComponent<LiBaoInfo>();
		Assert.Equal("棒棒糖 ×1\n瞄准线 ×1\n", pack.neiRong.text);
		Assert.Equal("领取所需0 元", pack.jiaGeKuang.text);
		// With a price of 0, OperLiBao opens the pack and shows the tips; closing the tips removes
		// both the tips and the pack.
		pack.OperLiBao();
		Assert.True(pack.liBaoKai.activeSelf);
		GetItemsTips tips = GameObject.Find("TanKuang(Clone)").GetComponent<GetItemsTips>();
		Assert.Equal("棒棒糖 ×1\n瞄准线 ×1\n", tips.view.text);
		tips.removeThis();
		Assert.True(pack == null);
		Assert.True(tips == null);

		// Zeroing the counts and restarting from the file must bring both back to 1, so the pack's
		// grant was saved, along with xinShou.
		GameInfoController.shangJiNengNum = GameInfoController.miaoZhunXian = 0;
		PlayerPrefs.path = PlayerPrefs.path;
		Scenes.start();
		Assert.Equal(1, GameInfoController.shangJiNengNum);
		Assert.Equal(1, GameInfoController.miaoZhunXian);
		Assert.Equal("true", PlayerPrefs.GetString("xinShou"));
	}

	[Fact]
	public void aPaidPackGoesToTheBillingOrWithEnoughCoinsToTheSecondConfirmation()
	{
		Play.home();
		Engine.Frame();
		BillingStandIn billing = (BillingStandIn)IGamePay._user;
		LiBaoInfo pack = GameObject.Find("LiBao1").GetComponent<LiBaoInfo>();
		// Without coins the pack name goes to IGamePay._user, a BillingStandIn here, and nothing
		// is granted.
		pack.OperLiBao();
		Assert.Equal("LiBao1", billing.asked);
		Assert.Equal(0, GameInfoController.shangJiNengNum);

		// With 6 coins a second confirmation appears. Cancelling closes it; confirming after
		// payment grants the pack and shows the tips.
		GameInfoController.YunBi = 6;
		pack.OperLiBao();
		GameObject.Find("ErCiQueRen(Clone)").GetComponent<ErCiQueRen>().quxiaoBtn();
		Assert.Null(GameObject.Find("ErCiQueRen(Clone)"));
		billing.paid = true;
		pack.OperLiBao();
		GameObject.Find("ErCiQueRen(Clone)").GetComponent<ErCiQueRen>().quedingBtn();
		Assert.Null(GameObject.Find("ErCiQueRen(Clone)"));
		Assert.Equal(2, GameInfoController.shangJiNengNum);
		Assert.Equal(1, GameInfoController.fuHuoKa);
		Assert.NotNull(GameObject.Find("TanKuang(Clone)"));
	}

	[Fact]
	public void menuArrowsMoveTheFrameWrapAndSkipAHiddenButton()
	{
		Play.game();
		BtnChangeTool tool = JiNengQueRenPage._instance.GetComponent<BtnChangeTool>();
		// Left from 0 wraps to 2 and right from 2 wraps to 0, so there are three buttons.
		tool.setCurrentNum(0);
		tool.addEventdirectionBtn("left");
		Assert.Equal(2, tool.currentNum);
		tool.addEventdirectionBtn("right");
		Assert.Equal(0, tool.currentNum);
		tool.btns[1].SetActive(false);
		// With btns[1] hidden, right from 0 skips it to 2, and the frame kuang moves onto that
		// button.
		tool.addEventdirectionBtn("right");
		Assert.Equal(2, tool.addEventEnterBtn());
		Assert.Equal(tool.btns[2].transform.localPosition, tool.kuang.transform.localPosition);
		// With type 1, up is also expected to step the frame, here from 2 back to 0.
		tool.type = 1;
		tool.addEventdirectionBtn("up");
		Assert.Equal(0, tool.currentNum);
	}

	/// <summary>
	/// Logs each handler call before passing it to Windows, so the test sees which handler each key
	/// reached and in what order.
	/// </summary>
	class KeyLog : Windows
	{
		public List<string> log = new List<string>();

		public override void addEventEnterBtn()
		{
			log.Add("enter");
			base.addEventEnterBtn();
		}

		public override void addEventEscBtn()
		{
			log.Add("esc");
			base.addEventEscBtn();
		}

		public override void addEventdirectionBtn(string str)
		{
			log.Add(str);
			base.addEventdirectionBtn(str);
		}

		public override void addEventMenuBtn()
		{
			log.Add("menu");
			base.addEventMenuBtn();
		}
	}

	[Fact]
	public void keyUpsReachTheirHandlersAndPagesChangeOnlyWhileControllable()
	{
		Play.home();
		KeyLog keys = new GameObject("keys").AddComponent<KeyLog>();
		keys.music = keys.gameObject.AddComponent<AudioSource>();
		// Joystick 0 and Return map to enter; Joystick 1, Backspace and Escape map to esc; the
		// arrows and Menu map to their own names.
		foreach (KeyCode k in new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow,
			KeyCode.JoystickButton0, KeyCode.JoystickButton1, KeyCode.Backspace, KeyCode.Return, KeyCode.Escape, KeyCode.Menu })
		{
			Engine.KeyUp(k);
		}
		// Handlers run on the next frame, in release order, and a key is expected to start the
		// page's music.
		Engine.Frame();
		Assert.Equal(new[] { "up", "down", "left", "right", "enter", "esc", "esc", "enter", "esc", "menu" }, keys.log);
		Assert.True(keys.music.isPlaying);

		keys.hideGameObject(keys.gameObject);
		Assert.False(keys.gameObject.activeSelf);
		keys.showGameObj(keys.gameObject);
		// gotoNextPage must do nothing while changeControllable(false) holds and must load the
		// scene once it is true again.
		keys.changeControllable(false);
		keys.gotoNextPage(Scenes.game);
		Assert.Equal(Scenes.home, Engine.loadedLevel);
		keys.changeControllable(true);
		keys.gotoNextPage(Scenes.game);
		Assert.Equal(Scenes.game, Engine.loadedLevel);
	}

	[Fact]
	public void theAimLineIsSolidUpToTheFirstSegmentStillTouched()
	{
		Pao pao = Play.game("yes,0,1,1");
		MiaoZhunXian line = pao.miaoZhunXian.GetComponent<MiaoZhunXian>();
		Collider2D brick = GameObject.Find("diMian").GetComponent<Collider2D>();
		// Segments 2 and 3 report touching, so alpha is 1 up to segment 2 and 0.01 from there on;
		// once segment 2 exits, the cut moves to segment 3.
		line.dies[2].SendMessage("OnTriggerStay2D", brick);
		line.dies[3].SendMessage("OnTriggerStay2D", brick);
		Engine.Frame();
		Assert.Equal(new[] { 1, 1, 0.01f, 0.01f, 0.01f }, line.dies.Select(d => d.GetComponent<Image>().color.a));
		line.dies[2].SendMessage("OnTriggerExit2D", brick);
		Engine.Frame();
		Assert.Equal(new[] { 1, 1, 1, 0.01f, 0.01f }, line.dies.Select(d => d.GetComponent<Image>().color.a));

		// resetMiaoZhunXian must set every segment's triggerType back to "over".
		line.resetMiaoZhunXian();
		Assert.All(line.dies, d => Assert.Equal("over", d.GetComponent<MiaoZhunXian_Die>().triggerType));
	}

	[Fact]
	public void numbersLayOutADigitObjectACharacterFromTheFirstX()
	{
		Play.game("Zhuan(0,-60)3|no,0,1,1");
		Num01 num = Play.tagged("zhuan").Single().GetComponent<Zhuan>().numO1;
		Assert.NotNull(GameObject.Find("3(Clone)"));
		// SetText removes the old digits and places one object per character 20 apart from x 0,
		// then shifts left 50, so 0, 20, 40 become -50, -30, -10; X uses object 10.
		num.SetText("1X2");
		Assert.Null(GameObject.Find("3(Clone)"));
		// From x 0, 20 apart, then moved left by 2.5 widths.
		Assert.Equal(-50, GameObject.Find("1(Clone)").transform.position.x);
		Assert.Equal(-30, GameObject.Find("10(Clone)").transform.position.x);
		Assert.Equal(-10, GameObject.Find("2(Clone)").transform.position.x);
		// SetText2 with two characters is expected at -10 and 10, with G using object 11.
		num.SetText2("G7");
		Assert.Null(GameObject.Find("1(Clone)"));
		Assert.Equal(-10, GameObject.Find("11(Clone)").transform.position.x);
		Assert.Equal(10, GameObject.Find("7(Clone)").transform.position.x);
	}

	[Fact]
	public void picturesAndSoundsLoadFromResources()
	{
		Play.home();
		Resources.path = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(Resources.path, "pics"));
		// A PNG's signature and IHDR header, with width 30 and height 20.
		byte[] png = new byte[24];
		// PNG stores width and height as big-endian four-byte integers at offsets 16 and 20, so
		// the last byte of each can hold a value under 256.
		png[19] = 30;
		png[23] = 20;
		File.WriteAllBytes(Path.Combine(Resources.path, "pics", "logo.png"), png);
		File.WriteAllBytes(Path.Combine(Resources.path, "click.wav"), new byte[0]);
		GameObject g = new GameObject("pic");
		Image image = g.AddComponent<Image>();
		g.AddComponent<LoadPic>().loadPic("pics/logo");
		Assert.Equal(30, image.sprite.texture.width);
		// Loading the picture must size the Image to it, 20 high here.
		Assert.Equal(20, image.rectTransform.sizeDelta.y);

		PlayerSound sound = g.AddComponent<PlayerSound>();
		// A missing clip must add no AudioSource. The found clip is played with linear rolloff.
		sound.setSound("missing");
		Assert.Null(g.GetComponent<AudioSource>());
		sound.setSound("click");
		sound.playTheSound();
		AudioSource source = g.GetComponent<AudioSource>();
		Assert.Equal("click", source.clip.name);
		Assert.True(source.isPlaying);
		Assert.Equal(AudioRolloffMode.Linear, source.rolloffMode);
	}

	[Fact]
	public void theSkillCountAndTheSkillViewShow()
	{
		Play.game();
		ShangJiNeng shang = new GameObject("shang").AddComponent<ShangJiNeng>();
		shang.num = shang.gameObject.AddComponent<Text>();
		GameInfoController.shangJiNengNum = 4;
		// ShangJiNeng shows shangJiNengNum only after a frame passes.
		Engine.Frame();
		Assert.Equal("4", shang.num.text);
		// viewJiNeng must show the view again after removeJiNeng.
		JiNengView._instance.removeJiNeng();
		JiNengView._instance.viewJiNeng();
		Assert.True(JiNengView._instance.gameObject.activeSelf);
	}
}
