/*
 * Moves the kuang object onto the selected entry of btns and keeps the selected index in
 * currentNum, which addEventEnterBtn returns. Start, setCurrentNum and addEventdirectionBtn all
 * finish in kuangChange, which copies the chosen button's local position onto kuang.
 */
using UnityEngine;
using System.Collections.Generic;

public class BtnChangeTool : MonoBehaviour {

    public GameObject kuang;
    public GameObject[] btns;
    public int currentNum;
    /// <summary>
    /// 0为操纵按键,1为游戏结束页面
    /// </summary>
    public int type;

    private static Dictionary<string, int> ac;
    void Start()
    {
        kuangChange(currentNum);
    }
    /// <summary>
    /// 回车事件,返回当前按钮序号
    /// </summary>
    public int addEventEnterBtn()
    {
        return currentNum;
    }

    /// <summary>
    /// 按方向键事件
    /// </summary>
    /// <param name="str"></param>
    public void addEventdirectionBtn(string str)
    {
        // With type 1, up acts as left and down as right. Any other string leaves currentNum
        // unchanged, but kuang is still repositioned.
        if(type == 1)
        {
            if(str == "up")
            {
                str = "left";
            }
            if(str == "down")
            {
                str = "right";
            }
        }
        switch (str)
        {
            case "left":
                currentNum--;
                if (currentNum < 0)
                {
                    currentNum = btns.Length - 1;
                }
                // Only one inactive button is skipped per step, with a second wrap check after it.
                // For example, with 4 buttons at index 0, left wraps to 3, and if btns[3] is
                // inactive it moves on to 2.
                if (!(btns[currentNum].activeSelf))
                {
                    currentNum--;
                }
                if (currentNum < 0)
                {
                    currentNum = btns.Length - 1;
                }
                break;
            case "right":
                currentNum++;
                if (currentNum == btns.Length)
                {
                    currentNum = 0;
                }
                if (!(btns[currentNum].activeSelf))
                {
                    currentNum++;
                }
                if (currentNum == btns.Length)
                {
                    currentNum = 0;
                }
                break;
        }
        kuangChange(currentNum);
    }

	// Update is called once per frame
	void Update () {
	
	}

    public void setCurrentNum(int num)
    {
        currentNum = num;
        kuangChange(currentNum);
    }
    /// <summary>
    /// 框的位置变化
    /// </summary>
    public void kuangChange(int num)
    {
        // If the requested button is inactive, it is currentNum, not num, that steps back one with
        // wraparound. The result is only consistent when num equals currentNum, as every call here
        // passes.
        if (!(btns[num].activeSelf))
        {
            currentNum--;
            if (currentNum < 0)
            {
                currentNum = btns.Length - 1;
            }
        }
        kuang.transform.localPosition = btns[currentNum].transform.localPosition;
    }
}
