/*
 * Holds game-wide state in static fields shared across scenes: item data, score, coins, consumable
 * counts, purchase counters and a save string. changeInfo writes the consumable counts and YunBi
 * to PlayerPrefs, saves, then reloads them through getInfo. gameCunDang builds a text snapshot of
 * the board and stores it under "cunDang".
 */
using UnityEngine;
using System.Collections.Generic;

public class GameInfoController
{
    /// <summary>
    /// Keyed by item code. getItemInfoForKey returns null for an unknown code instead of throwing.
    /// </summary>
    public static Dictionary<string, ItemsInfo> items = new Dictionary<string, ItemsInfo>();

    public static int nextRoleAnim = 0;
	public static int nextArmsAnim = 0;
	public static int nextPaoDan = 1;
    public static int fenXiShu = 1;

    public static int fen = 0;
    public static bool isOver = false;
    public static int YunBi = 0;
    public static string nextScene = string.Empty;
    public static int lastFen = 0;
    public static bool isLinJieXian = false;
    //上棒棒糖数量
    public static int shangJiNengNum = 0;
    //下棒棒糖数量
    public static int xiaJiNengNum = 0;
    //瞄准线数量
    public static int miaoZhunXian = 0;
    //复活卡数量
    public static int fuHuoKa = 0;
    //棒棒糖的购买情况
    public static int jiNeng1Buy = 1;
    public static int jiNeng2Buy = 1;
    public static int fuhuoBuy = 1;
    public static int refreshClassBuy = 1;
    public static int miaoZhunXianBuy = 1;
    public static int cunDangBuy = 1;
    //存档
    public static string cunDang = string.Empty;
    public static bool isOldGame = false;


    /// <summary>
    /// 修改持久化内容
    /// </summary>
    public static void changeInfo()
    {
        PlayerPrefs.SetInt("JiNeng1",shangJiNengNum);
        PlayerPrefs.SetInt("JiNeng2",xiaJiNengNum);
        PlayerPrefs.SetInt("miaoZhunXian",miaoZhunXian);
        PlayerPrefs.SetInt("fuHuoKa",fuHuoKa);
        PlayerPrefs.SetInt("yunBi",YunBi);
        PlayerPrefs.Save();
        // Reloading right after saving leaves the fields equal to the stored values. It also
        // replaces cunDang with whatever was last saved.
        getInfo();
    }
    /// <summary>
    /// 获得持久化数据
    /// </summary>
    public static void getInfo()
    {
        // GetInt returns 0 for a key that was never written, so a first run starts every count at
        // zero.
        shangJiNengNum = PlayerPrefs.GetInt("JiNeng1");
        xiaJiNengNum = PlayerPrefs.GetInt("JiNeng2");
        miaoZhunXian = PlayerPrefs.GetInt("miaoZhunXian");
        fuHuoKa = PlayerPrefs.GetInt("fuHuoKa");
        YunBi = PlayerPrefs.GetInt("yunBi");
        cunDang = PlayerPrefs.GetString("cunDang");
    }

    /// <summary>
    /// 获得商品信息
    /// </summary>
    public static ItemsInfo getItemInfoForKey(string key)
    {
        ItemsInfo ii;
        if(items.TryGetValue(key, out ii))
        {
            return ii;
        }
        return null;
    }

    public static void gameCunDang()
    {
        // The string is rebuilt from scratch on each call. Each tagged object adds name(x,y)m|,
        // with the "(Clone)" suffix removed, coordinates truncated toward zero and m taken from
        // getMing or set to 0. For example, "A(Clone)" at (12.7, -3.4) with getMing 5 gives
        // A(12,-3)5|.
        cunDang = string.Empty;
        GameObject[] zhuan = GameObject.FindGameObjectsWithTag("zhuan");
        for (int i = 0; i < zhuan.Length; i++)
        {
            cunDang += zhuan[i].name.Replace("(Clone)",string.Empty);
            cunDang += "("
                + (int)zhuan[i].transform.localPosition.x + ","
                + (int)zhuan[i].transform.localPosition.y + ")";
            if(zhuan[i].GetComponent<Zhuan>() != null)
            {
                cunDang += zhuan[i].GetComponent<Zhuan>().getMing();
            }
            else
            {
                cunDang += 0;
            }
            cunDang += "|";
        }
        // Requires GamePage._instance and ZhuanKuaiObj._instance to exist. The tail is yes or no,
        // then the score, nextPaoDan and currentCeng, separated by commas.
        if(GamePage._instance.hasMiaoZhunXian == true)
        {
            cunDang += "yes" + ",";
        }
        else
        {
            cunDang += "no" + ",";
        }
        cunDang += fen + ",";
        cunDang += nextPaoDan + ",";
        cunDang += ZhuanKuaiObj._instance.currentCeng + string.Empty;
        PlayerPrefs.SetString("cunDang", cunDang);
        PlayerPrefs.Save();
    }
}
