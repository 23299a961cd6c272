using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as the host would, on a PlayerPrefs file of the test's own.</summary>
static class Play
{
	public static void home(string save = "")
	{
		PlayerPrefs.path = Path.GetTempFileName();
		PlayerPrefs.SetString("cunDang", save);
		GameInfoController.fen = GameInfoController.lastFen = 0;
		GameInfoController.nextPaoDan = GameInfoController.fenXiShu = 1;
		Engine.axes.Clear();
		Scenes.start();
	}

	/// <summary>A new game, or the save resumed through the home page's continue button.</summary>
	public static Pao game(string save = "")
	{
		home(save);
		if (save == string.Empty)
		{
			HomePage._instance.gotoNextPage(Scenes.game);
		}
		else
		{
			HomePage._instance.jiXuBtn();
		}
		Engine.Frame();
		return GameObject.Find("Player").GetComponent<Pao>();
	}

	public static GameObject[] tagged(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag);
	}

	public static Collision2D hit(GameObject by)
	{
		return new Collision2D { collider = by.GetComponent<Collider2D>() };
	}
}
