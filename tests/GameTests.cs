/*
 * Plays whole game turns through Play.game, which loads a save string and returns the launcher
 * (Pao), then steps time with Engine.Frame and Engine.Run and checks tagged objects and static
 * GameInfoController fields. Each save segment before the last `|` places one object by type,
 * local position and a number; the last segment holds the aim-line flag, score, next volley size
 * and layer, as PageTests shows with "yes,120,2,7". Play.home resets only some statics (score,
 * multiplier, volley size, axes). Tests that set GameInfoController.items therefore clear it
 * themselves. Singletons such as ZhuanKuaiObj._instance are read only after Play.game has loaded
 * the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void setCengAddsARowAndMovesTheFieldDown()
	{
		// One object counting 9 sits at y -360, and the game resumes at layer 3 with a one-ball
		// volley.
		Play.game("Zhuan(0,-360)9|no,0,1,3");
		ZhuanKuaiObj field = ZhuanKuaiObj._instance;
		GameObject old = Play.tagged("zhuan").Single();

		// Each setCeng is expected to move every existing object down 60 (-360 to -420 here),
		// raise currentCeng by one and fill a new row at y -60.
		field.setCeng();
		Assert.Equal(-420, old.transform.localPosition.y);
		Assert.Equal(4, field.currentCeng);
		foreach (GameObject g in Play.tagged("zhuan").Where(g => g != old))
		{
			Assert.Equal(-60, g.transform.localPosition.y);
			// New-row x positions lie on a 61-wide grid from -372 (-372, -311, -250, ...), so x +
			// 372 divides by 61.
			Assert.Equal(0, (g.transform.localPosition.x + 372) % 61);
			// Objects without a Zhuan component fall back to 4 through `??`, so only bricks are
			// checked to carry the new layer as their count.
			Assert.Equal(4, g.GetComponent<Zhuan>()?.getMing() ?? 4);
		}
		Assert.Equal(1, GameInfoController.nextRoleAnim);
		Assert.False(HelpView._instance.gameObject.activeSelf);

		// The second shift puts the old brick at -480, which is expected to set isLinJieXian,
		// switch nextRoleAnim to 10 and open the help pages.
		field.setCeng();
		Assert.True(GameInfoController.isLinJieXian);
		Assert.Equal(10, GameInfoController.nextRoleAnim);
		Assert.True(HelpView._instance.gameObject.activeSelf);
		Assert.True(HelpFangJiNnegPage._instance.gameObject.activeSelf);

		// Two more shifts take it to -600, which must end the game and open OverPage.
		field.setCeng();
		field.setCeng();
		Assert.True(GameInfoController.isOver);
		Assert.True(OverPage._instance.gameObject.activeSelf);
	}

	[Fact]
	public void theLauncherTurnsWithTheAxisAndStopsAt83And277()
	{
		Pao pao = Play.game("yes,0,1,1");
		// However long the axis is held, the angle must stop at the limits: 4 s to one side gives
		// 83, 7 s to the other gives 277.
		Engine.axes["Horizontal"] = -1;
		Engine.Run(4);
		Assert.Equal(83, pao.transform.rotation.eulerAngles.z);
		Assert.True(pao.miaoZhunXian.activeSelf);
		Engine.axes["Horizontal"] = 1;
		Engine.Run(7);
		Assert.Equal(277, pao.transform.rotation.eulerAngles.z);
	}

	[Fact]
	public void quedingBtnFiresABallEvery200msAlongTheLauncherAndASecondPressDetonatesThem()
	{
		Pao pao = Play.game("no,0,3,1");
		// At 30° a ball fired with speed 20 gets x = -20·sin30 = -10 and y = 20·cos30 ≈ 17.32, as
		// asserted below.
		pao.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 30));
		pao.quedingBtn();
		Engine.Frame();
		Assert.Single(Play.tagged("qiu"));
		// The first ball appears on the next frame and one more every 0.2 s; by 0.6 s there are
		// three, the volley size, and no more.
		Engine.Run(0.2f);
		Assert.Equal(2, Play.tagged("qiu").Length);
		Engine.Run(0.4f);
		GameObject[] balls = Play.tagged("qiu");
		Assert.Equal(3, balls.Length);
		Assert.Equal(new Vector3(-125, -278, 0), balls[2].transform.localPosition);
		Vector2 v = balls[0].GetComponent<Rigidbody2D>().velocity;
		Assert.Equal(-10, v.x, 3);
		Assert.Equal(17.32051, v.y, 3);

		// A press while balls are in flight removes all of them instead of firing.
		pao.quedingBtn();
		Assert.Empty(Play.tagged("qiu"));
	}

	[Fact]
	public void theTurnEndsWhenTheLastBallLandsAndTheLauncherMovesThere()
	{
		Pao pao = Play.game("no,0,1,1");
		pao.quedingBtn();
		Engine.Frame();
		GameObject ball = Play.tagged("qiu").Single();
		// Where the ball meets the ground object diMian sets where the launcher goes, so its x of
		// 40 must become overVector.
		ball.transform.localPosition = new Vector3(40, -400, 0);
		ball.SendMessage("OnCollisionEnter2D", Play.hit(GameObject.Find("diMian")));
		Assert.Empty(Play.tagged("qiu"));
		Assert.Equal(40, pao.overVector);

		// The turn closes on the next frame: firing stops, a new row raises the layer from 1 to 2,
		// and the launcher moves to x 40.
		Engine.Frame();
		Assert.False(pao.isFaShe);
		Assert.Equal(2, ZhuanKuaiObj._instance.currentCeng);
		Assert.Equal(40, pao.transform.localPosition.x);
		Assert.False(JiNengView._instance.gameObject.activeSelf);
		// The volley scored nothing: the pleading face.
		Assert.Equal(2, GameInfoController.nextRoleAnim);
	}

	[Fact]
	public void aBallOnABrickTakesAHitAndScoresFenXiShu()
	{
		Pao pao = Play.game("Zhuan(0,-60)2|no,0,1,1");
		// Each hit is expected to add fenXiShu to fen, so two hits give 3 then 6.
		GameInfoController.fenXiShu = 3;
		pao.quedingBtn();
		Engine.Frame();
		GameObject ball = Play.tagged("qiu").Single(), brick = Play.tagged("zhuan").Single();
		Zhuan zhuan = brick.GetComponent<Zhuan>();

		brick.SendMessage("OnCollisionEnter2D", Play.hit(ball));
		Assert.Equal(1, zhuan.getMing());
		Assert.Equal("1", zhuan.mingText.text);
		// The slider shows what is left over the starting count: 1 of 2 = 0.5.
		Assert.Equal(0.5f, zhuan.sliderMing.value);
		Assert.Equal(3, GameInfoController.fen);
		Assert.Equal(3, GameInfoController.lastFen);

		brick.SendMessage("OnCollisionEnter2D", Play.hit(ball));
		// `brick == null` is how these tests check that an object was destroyed; the last hit also
		// spawns the effect.
		Assert.True(brick == null);
		Assert.Equal(6, GameInfoController.fen);
		Assert.NotNull(GameObject.Find("effect(Clone)"));
	}

	[Fact]
	public void aBallHitByABallGetsItsSpeedCorrectedAndABallOutOfBoundsGoes()
	{
		Pao pao = Play.game("no,0,2,1");
		pao.quedingBtn();
		Engine.Run(0.2f);
		GameObject[] balls = Play.tagged("qiu");
		Rigidbody2D body = balls[0].GetComponent<Rigidbody2D>();
		// (10,5), with |x|+|y| = 15, is left as it is, while the next two cases are rescaled.
		body.velocity = new Vector2(10, 5);
		balls[0].SendMessage("OnCollisionEnter2D", Play.hit(balls[1]));
		Assert.Equal(10, body.velocity.x);
		body.velocity = new Vector2(20, 10);
		balls[0].SendMessage("OnCollisionEnter2D", Play.hit(balls[1]));
		// (20,10), with |x|+|y| = 30, is scaled so that the sum is 13, keeping the ratio: 13·20/30
		// ≈ 8.667 and 13·10/30 ≈ 4.333.
		Assert.Equal(13 * 20 / 30f, body.velocity.x, 3);
		Assert.Equal(13 * 10 / 30f, body.velocity.y, 3);
		// Going up-left, the direction is kept whatever the signs.
		body.velocity = new Vector2(-12, 12);
		balls[0].SendMessage("OnCollisionEnter2D", Play.hit(balls[1]));
		Assert.Equal(-6.5f, body.velocity.x, 3);
		Assert.Equal(6.5f, body.velocity.y, 3);

		// At x 800 the ball is outside the play area, and the next frame must remove it.
		balls[1].transform.localPosition = new Vector3(800, 0, 0);
		Engine.Frame();
		Assert.Single(Play.tagged("qiu"));
	}

	[Fact]
	public void aStalledBallExplodesAfterASecondDestroyingTheBricksNearItButNotThePickups()
	{
		// The ball stops at (-125,-278); the field stands at (0,300).
		Pao pao = Play.game("Zhuan(-125,-578)5|QiuItems(-95,-578)0|no,0,1,1");
		GameObject brick = Play.tagged("zhuan")[0], pickup = Play.tagged("zhuan")[1];
		pao.quedingBtn();
		// After 0.5 s the ball has stalled. 0.7 s more passes the one-second mark, so it explodes
		// and takes the brick at its spot but not the pickup 30 to the right.
		Engine.Run(0.5f);
		Assert.Single(Play.tagged("qiu"));
		Engine.Run(0.7f);
		Assert.Empty(Play.tagged("qiu"));
		Assert.True(brick == null);
		Assert.False(pickup == null);

		// A ball that slows and moves on within the second is checked again when it stalls later.
		pao = Play.game("no,0,1,1");
		pao.quedingBtn();
		Engine.Run(0.5f);
		// Moving the ball 100 up counts as moving on, so it must survive to 1.2 s and go only
		// after stalling for a further second.
		Play.tagged("qiu")[0].transform.localPosition += new Vector3(0, 100, 0);
		Engine.Run(0.7f);
		Assert.Single(Play.tagged("qiu"));
		Engine.Run(1);
		Assert.Empty(Play.tagged("qiu"));
	}

	[Fact]
	public void aBallOnAPickupAddsABallToTheNextVolley()
	{
		Pao pao = Play.game("QiuItems(0,-60)0|no,0,1,1");
		pao.quedingBtn();
		Engine.Frame();
		GameObject ball = Play.tagged("qiu").Single(), pickup = Play.tagged("zhuan").Single();
		// A trigger from the ground collider must not take the pickup; only a ball's collider
		// does.
		pickup.SendMessage("OnTriggerEnter2D", GameObject.Find("diMian").GetComponent<Collider2D>());
		Assert.False(pickup == null);

		pickup.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
		Assert.True(pickup == null);
		Assert.Equal(2, GameInfoController.nextPaoDan);
		Assert.True(JiaQiuMusic._instance.GetComponent<AudioSource>().isPlaying);
		GameObject tishi = GameObject.Find("QiuJiaTiShi(Clone)");
		Assert.Equal(new Vector3(80, 0, 0), tishi.transform.localPosition);
		Engine.Frame();
		// The label on kuang picks up the new ball count only on the next frame.
		Assert.Equal("球 ×2", GameObject.Find("kuang").GetComponent<TuZi>().viewText.text);
		tishi.GetComponent<QiuJiaTiShi>().removeThis();
		Assert.True(tishi == null);
	}

	[Fact]
	public void jiNeng1Fires100BallsOverTenSecondsAndJiNeng2FortyAtOnce()
	{
		Pao pao = Play.game("no,0,1,1");
		pao.jiNeng1();
		// jiNeng1 keeps firing past 9.9 s and must finish within 11.4 s, after which the turn ends
		// and the layer rises from 1 to 2.
		Engine.Run(9.9f);
		Assert.True(pao.isFaShe);
		Engine.Run(1.5f);
		Assert.False(pao.isFaShe);
		Assert.Equal(2, ZhuanKuaiObj._instance.currentCeng);

		// jiNeng2 puts 40 balls out at once, and a press detonates them like a normal volley.
		pao.jiNeng2();
		Assert.Equal(40, Play.tagged("qiu").Length);
		pao.quedingBtn();
		Assert.Empty(Play.tagged("qiu"));
	}

	[Fact]
	public void theSkillConfirmationShowsThePriceOrTheFreeUses()
	{
		// The price is read while the game loads, since the entry is cleared right after Play.game
		// and still shows; clearing it keeps the entry out of later tests.
		GameInfoController.items["PDMMD16091802"] = new ItemsInfo { price = "3" };
		Play.game();
		GameInfoController.items.Clear();
		JiNengQueRenPage page = JiNengQueRenPage._instance;
		page.viewInfo(0);
		Assert.True(page.gameObject.activeSelf);
		Assert.StartsWith("宝宝要释放棒棒糖绝技了", page.zi.text);
		Assert.Equal("免费获取\n剩余1次", page.shengNum.text);
		Assert.Equal("技能消耗3元", page.yunBi.text);

		// resetInfo must hide the page, empty the price text and set nextRoleAnim back to 1.
		page.resetInfo();
		Assert.False(page.gameObject.activeSelf);
		Assert.Equal(string.Empty, page.yunBi.text);
		Assert.Equal(1, GameInfoController.nextRoleAnim);

		// With jiNengNum 0 and xiaJiNengNum 1, viewInfo(1) is expected to hide btns[1] and show no
		// price.
		GamePage._instance.jiNengNum = 0;
		GameInfoController.xiaJiNengNum = 1;
		page.viewInfo(1);
		Assert.False(page.GetComponent<BtnChangeTool>().btns[1].activeSelf);
		Assert.Equal(string.Empty, page.yunBi.text);
	}

	[Fact]
	public void theGameOverPageCountsDownThenOffersReviveAndReviveOrRefreshResume()
	{
		GameInfoController.items["PDMMD16091807"] = new ItemsInfo { price = "5" };
		Play.game("Zhuan(0,-480)3|Zhuan(61,-420)3|no,0,1,1");
		GameInfoController.items.Clear();
		GameObject low = Play.tagged("zhuan")[0], high = Play.tagged("zhuan")[1];
		OverPage page = OverPage._instance;
		page.gameObject.SetActive(true);
		page.viewInfo();
		// type 0 is the countdown, shown as the digits 1 and 0 under num01; after 10 s type 1
		// offers revival at the loaded price.
		Engine.Frame();
		Assert.Equal(0, page.type);
		Assert.True(page.refreshBtns.activeSelf);
		Assert.Equal(page.num01.transform, GameObject.Find("1(Clone)").transform.parent);
		Assert.Equal(page.num01.transform, GameObject.Find("0(Clone)").transform.parent);
		Engine.Run(10);
		Assert.Equal(1, page.type);
		Assert.True(page.fuHuoBtns.activeSelf);
		Assert.False(page.refreshBtns.activeSelf);
		Assert.Equal("复活需5元", page.fuhuoText.text);

		// Reviving must remove the lowest brick (y -480), keep the one at -420, close the page and
		// clear isOver.
		ZhuanKuaiObj._instance.fuhuo();
		Assert.True(low == null);
		Assert.False(page.gameObject.activeSelf);
		Assert.False(GameInfoController.isOver);
		// refreshClass is expected to leave the remaining brick at 2 and the layer at 4, from a
		// save at layer 1.
		ZhuanKuaiObj._instance.refreshClass();
		Assert.Equal(2, high.GetComponent<Zhuan>().getMing());
		Assert.Equal(4, ZhuanKuaiObj._instance.currentCeng);
	}
}
