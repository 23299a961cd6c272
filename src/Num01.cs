/*
 * Draws a string as a row of instantiated prefabs from Nums: a digit picks its own index, X picks
 * 10 and G picks 11. Each call destroys the previous row and lays new children out from the x
 * captured on first use. It then moves the parent: SetText places the row to the left of that x,
 * and SetText2 centres it there.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 显示数字
/// </summary>
public class Num01 : MonoBehaviour
{

    /// <summary>
    /// 数字宽度
    /// </summary>
    public float m_NumWidth;
    /// <summary>
    /// 数字预制
    /// </summary>
    public GameObject[] Nums;
    /// <summary>
    /// 目前送显的数字
    /// </summary>
    ArrayList NumList = new ArrayList();
    /// <summary>
    /// 缩放
    /// </summary>
    public float _scale = 1;

    /// <summary>
    /// -1000 marks that the starting x has not been captured yet.
    /// </summary>
    private float oldX = -1000;
	// Use this for initialization
	void Start () {
	}

    public void SetText(string str)
    {
        if (oldX == -1000)
        {
            oldX = transform.position.x;
        }
        // Resetting to oldX first keeps repeated calls from drifting by each earlier shift.
        transform.position = new Vector3(oldX, transform.position.y, transform.position.z);
        for (int i = 0; i < NumList.Count; i++)
        {
            Destroy((GameObject)NumList[i]);
        }
        NumList.Clear();
        for (int i = 0; i < str.Length; i++)
        {
            GameObject t;
            if (str[i].ToString() == "X")
            {
                t = GetNumText("10");
            }
            else if (str[i].ToString() == "G")
            {
                t = GetNumText("11");
            }
            else
            {
                // Any other character goes through int.Parse, so a non-digit throws, and each
                // digit needs a prefab at that index in Nums.
                t = GetNumText(str[i].ToString());
            }
            t.transform.SetParent(this.transform);
            Vector3 _vec = new Vector3(_scale, _scale, _scale);
            // Children sit in world space at oldX + i*m_NumWidth, and the parent move after the
            // loop, of -n*w + w/2, carries them with it. For example, with w = 10 and three
            // characters they end at oldX-25, oldX-15 and oldX-5.
            Vector3 _pos = new Vector3(i * m_NumWidth + oldX, transform.position.y, transform.position.z);
            t.transform.position = _pos;
            t.transform.localScale = _vec;
            NumList.Add(t);
        }
        //把字体变成中间偏右的位置
        transform.position = new Vector3(-str.Length * m_NumWidth + m_NumWidth / 2 + oldX, transform.position.y, transform.position.z);
    }
    /// <summary>
    /// 把Text放在中间
    /// </summary>
    /// <param name="str"></param>
    public void SetText2(string str)
    {
        if (oldX == -1000)
        {
            oldX = transform.position.x;
        }
        transform.position = new Vector3(oldX, transform.position.y, transform.position.z);
        for (int i = 0; i < NumList.Count; i++)
        {
            Destroy((GameObject)NumList[i]);
        }
        NumList.Clear();
        for (int i = 0; i < str.Length; i++)
        {
            GameObject t;
            if (str[i].ToString() == "X")
            {
                t = GetNumText("10");
            }
            else if (str[i].ToString() == "G")
            {
                t = GetNumText("11");
            }
            else
            {
                t = GetNumText(str[i].ToString());
            }
            t.transform.SetParent(this.transform);
            Vector3 _vec = new Vector3(0.5f, 0.5f, 1);
            if(str == "X" || str == "G")
            {
                _vec = new Vector3(1, 1, 1);
            }
            _vec = new Vector3(_scale, _scale, _scale);
            // After the loop the parent moves by -(n-1)*w/2, centring the row on oldX. For
            // example, with w = 10 and three characters they end at oldX-10, oldX and oldX+10.
            Vector3 _pos = new Vector3(i * m_NumWidth+oldX, transform.position.y, transform.position.z);
            t.transform.position = _pos;
            t.transform.localScale = _vec;
            NumList.Add(t);
        }
        //把字体放在中间的位置
        transform.position = new Vector3(-(str.Length-1)*m_NumWidth / 2 + oldX, transform.position.y, transform.position.z);
    }
    /// <summary>
    /// 获得生成的新数字
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    GameObject GetNumText(string str)
    {
        // Returns an unparented clone, which both callers then parent to this object.
        return Instantiate(Nums[int.Parse(str)]);
    }
}
