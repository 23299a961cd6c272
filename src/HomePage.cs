using UnityEngine;

/// <summary>
/// 首页: loads the saved values when the program starts.
/// </summary>
public class HomePage : Windows
{
    public static HomePage _instance;
    /// <summary>
    /// 物品掉落弹框 (a GetItemsTips)
    /// </summary>
    public GameObject tanKuang;

    void Awake()
    {
        _instance = this;
        GameInfoController.isOldGame = false;
        GameInfoController.getInfo();
    }

    /// <summary>
    /// 继续游戏: resumes the save, if there is one.
    /// </summary>
    public void jiXuBtn()
    {
        if (GameInfoController.cunDang != string.Empty)
        {
            GameInfoController.isOldGame = true;
            gotoNextPage("GamePage");
        }
    }
}
