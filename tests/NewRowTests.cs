using System.IO;
using System.Linq;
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

public class NewRowTests
{
	[Fact]
	public void setCengAddsARowAndMovesTheFieldDown()
	{
		Play.game("Zhuan(0,-360)9|no,0,1,3");
		ZhuanKuaiObj field = ZhuanKuaiObj._instance;
		GameObject old = Play.tagged("zhuan").Single();

		field.setCeng();
		Assert.Equal(-420, old.transform.localPosition.y);
		Assert.Equal(4, field.currentCeng);
		foreach (GameObject g in Play.tagged("zhuan").Where(g => g != old))
		{
			Assert.Equal(-60, g.transform.localPosition.y);
			Assert.Equal(0, (g.transform.localPosition.x + 372) % 61);
			Assert.Equal(4, g.GetComponent<Zhuan>()?.getMing() ?? 4);
		}
		Assert.Equal(1, GameInfoController.nextRoleAnim);
		Assert.False(HelpView._instance.gameObject.activeSelf);

		field.setCeng();
		Assert.True(GameInfoController.isLinJieXian);
		Assert.Equal(10, GameInfoController.nextRoleAnim);
		Assert.True(HelpView._instance.gameObject.activeSelf);
		Assert.True(HelpFangJiNnegPage._instance.gameObject.activeSelf);

		field.setCeng();
		field.setCeng();
		Assert.True(GameInfoController.isOver);
		Assert.True(OverPage._instance.gameObject.activeSelf);
	}
}
