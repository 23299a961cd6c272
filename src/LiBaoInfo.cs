/*
 * Runs one gift pack. Start looks up its price by code and lists the nonzero contents. OperLiBao
 * hands out type 0 packs at once and otherwise goes through a confirmation popup or IGamePay, with
 * setItems as the callback. setItems opens the pack and shows a GetItemsTips popup linked to it,
 * then getItems adds the contents to GameInfoController and persists them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ios版
/// </summary>
public class LiBaoInfo : MonoBehaviour
{
    public GameObject liBaoKai;
    public GameObject libaoGuan;
    /// <summary>
    /// One slot per item kind. Slots for a zero count stay empty and add no line to the popup.
    /// </summary>
    string[] str = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
    public string code;
    public int type;
    public int jiNeng1;
    public int jiNeng2;
    public int miaoZhunXian;
    public int fuHuo;
    public int JiaGe;
    public Text jiaGeKuang;
    public GameObject ecqr;
    public GameObject erCiQueRen;     //二次确认
    public bool isBuy;
    public Text neiRong;
    /// <summary>
    /// 设置礼包中的内容
    /// </summary>

	void Start () {
        ItemsInfo info = GameInfoController.getItemInfoForKey(code);
        if (info != null)
        {
            // Without catalogue data, JiaGe keeps its inspector value. A non-numeric price makes
            // int.Parse throw.
            JiaGe = int.Parse(info.price);
        }
        if (jiaGeKuang != null)
        {
            jiaGeKuang.text = "领取所需" + JiaGe + " 元";
        }
        isBuy = false;
        string result = string.Empty;
        if (jiNeng1 != 0)
        {
            str[0] = "棒棒糖 ×" + jiNeng1;
            result += str[0] + "\n";
        }
        if (jiNeng2 != 0)
        {
            str[1] = "全屏乱弹 ×" + jiNeng2;
            result += str[1] + "\n";
        }
        if (miaoZhunXian != 0)
        {
            str[2] = "瞄准线 ×" + miaoZhunXian;
            result += str[2] + "\n";
        }
        if (fuHuo != 0)
        {
            str[3] = "复活卡 ×" + fuHuo;
            result += str[3] + "\n";
        }
        neiRong.text = result;
	}

    /// <summary>
    /// 操作礼包的购买与领取
    /// </summary>
    public void OperLiBao()
    {
        //弹出二次确认
        if (type != 0)
        {
            // Enough YunBi opens the ErCiQueRen popup under the same parent; otherwise payment
            // goes straight to IGamePay. Both receive setItems to run on success.
            if (GameInfoController.YunBi >= JiaGe)
            {
                ecqr = Instantiate(erCiQueRen);
                ecqr.transform.parent = transform.parent;
                ecqr.transform.localScale = Vector3.one;
                ecqr.transform.localPosition = Vector3.zero;
                ecqr.GetComponent<ErCiQueRen>().setInfo(code, setItems);
            }
            else
            {
                IGamePay._user.pay(code, setItems);
            }
        }
        else
        {
            setItems();
        }
    }
    /// <summary>
    /// 购买成功后物品掉落
    /// </summary>
    public void setItems()
    {
        liBaoKai.SetActive(true);               //使礼包掉落正确
        libaoGuan.SetActive(false);
        //显示物品掉落
        GameObject zhongJiang = Instantiate(HomePage._instance.tanKuang);
        zhongJiang.transform.parent = transform.parent;
        zhongJiang.transform.localScale = Vector3.one;
        zhongJiang.transform.localPosition = Vector3.zero;
        // Passing this object links it to the popup, whose removeThis then destroys the pack as
        // well.
        zhongJiang.GetComponent<GetItemsTips>().viewText(str, gameObject);
        //物品掉落完成
        getItems();
    }
    /// <summary>
    /// 设置物品掉落内容
    /// </summary>
    public void getItems()
    {
        GameInfoController.shangJiNengNum += jiNeng1;
        GameInfoController.xiaJiNengNum += jiNeng2;
        GameInfoController.miaoZhunXian += miaoZhunXian;
        GameInfoController.fuHuoKa += fuHuo;
        //物品掉落完成
        if (type == 0)
        {
            // This flag is written to disk by the PlayerPrefs.Save call inside changeInfo below.
            PlayerPrefs.SetString("xinShou", "true");
        }
        GameInfoController.changeInfo();
    }

    void Update()
    {

    }
}
