// Plays as a user would, through the engine stand-in, and prints what the game computed.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Reads four static counters on GameInfoController, so it shows whatever the last step left
	/// there, in either scene.
	/// </summary>
	static void print(string step)
	{
		Console.WriteLine(step + ": 棒棒糖 " + GameInfoController.shangJiNengNum + ", 全屏乱弹 "
			+ GameInfoController.xiaJiNengNum + ", 瞄准线 " + GameInfoController.miaoZhunXian + ", 复活卡 "
			+ GameInfoController.fuHuoKa);
	}

	static void printGame(string step)
	{
		Console.WriteLine(step + ": fen " + GameInfoController.fen + ", currentCeng "
			+ ZhuanKuaiObj._instance.currentCeng + ", nextPaoDan " + GameInfoController.nextPaoDan);
		// Only live objects are searched, so the inactive prefabs are skipped. Pickups also carry
		// the "zhuan" tag, and only objects with a Zhuan add "x" and getMing(). Engine.clone
		// appends "(Clone)" to each copy's name, which is stripped here.
		Console.WriteLine("  bricks: " + string.Join(" ", GameObject.FindGameObjectsWithTag("zhuan").Select(g =>
			g.name.Replace("(Clone)", string.Empty) + "(" + g.transform.localPosition.x + ","
			+ g.transform.localPosition.y + ")" + (g.GetComponent<Zhuan>() != null ? "x" + g.GetComponent<Zhuan>().getMing() : string.Empty))));
	}

	/// <summary>
	/// Gives the receiving script the other object's Collider2D, or null if that object has none.
	/// </summary>
	static Collision2D hit(GameObject by)
	{
		return new Collision2D { collider = by.GetComponent<Collider2D>() };
	}

	static void Main()
	{
		Scenes.start();
		// Awake already ran when the scene's root was activated, but Start runs only inside
		// Engine.Frame, so one frame is needed before the state is read.
		Engine.Frame();
		print("home");
		GameObject.Find("LiBao0").GetComponent<LiBaoInfo>().OperLiBao();
		print("free pack opened");
		// LiBao1 has type 1 and a price of 6. BillingStandIn only records the code and does not
		// call onPaid while paid is false.
		GameObject.Find("LiBao1").GetComponent<LiBaoInfo>().OperLiBao();
		print("paid pack asked of the billing, which answered unpaid");

		HomePage._instance.gotoNextPage(Scenes.game);
		// The new scene's scripts get Start here, before the launcher and bricks are looked up.
		Engine.Frame();
		printGame("game started");
		Pao pao = GameObject.Find("Player").GetComponent<Pao>();
		for (int turn = 1; turn <= 3; turn++)
		{
			// Odd turns push the axis to -1 and even turns to 1. 0.2 s is ten 20 ms frames of
			// input.
			Engine.axes["Horizontal"] = turn % 2 == 0 ? 1 : -1;
			Engine.Run(0.2f);
			Engine.axes["Horizontal"] = 0;
			Console.WriteLine("turn " + turn + ": launcher at " + pao.transform.rotation.eulerAngles.z + " degrees");
			pao.quedingBtn();
			// Runs Start on any scripts that quedingBtn created, before the collisions are sent.
			Engine.Frame();
			GameObject ball = GameObject.FindGameObjectWithTag("qiu");
			GameObject[] targets = GameObject.FindGameObjectsWithTag("zhuan");
			GameObject brick = targets.FirstOrDefault(g => g.GetComponent<Zhuan>() != null);
			GameObject pickup = targets.FirstOrDefault(g => g.GetComponent<QiuItems>() != null);
			if (brick != null)
			{
				// Each side is told about the other's collider, since the brick and the ball each
				// handle their own OnCollisionEnter2D.
				brick.SendMessage("OnCollisionEnter2D", hit(ball));
				ball.SendMessage("OnCollisionEnter2D", hit(brick));
			}
			if (pickup != null)
			{
				// Triggers receive the Collider2D itself, not a Collision2D.
				pickup.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
			}
			ball.SendMessage("OnCollisionEnter2D", hit(GameObject.Find("diMian")));
			// Frames run until the launcher reports it is no longer firing. The cap of 1000 frames
			// (20 s of clock) keeps a turn that never ends from hanging the loop.
			for (int frames = 0; pao.isFaShe && frames < 1000; frames++)
			{
				Engine.Frame();
			}
			printGame("turn " + turn + " over, launcher moved to x " + pao.transform.localPosition.x);
		}
		GameInfoController.gameCunDang();
		Console.WriteLine("saved: " + GameInfoController.cunDang);
	}
}
