/*
 * Shows popup text built from a string array. On removeThis it destroys itself, together with the
 * optional linked object handed to the second viewText overload.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetItemsTips : MonoBehaviour {

    public Text view;
    private string str;
    private GameObject _liBao;

	// Use this for initialization
	void Start () {
	
	}
	
    /// <summary>
    /// 只有文字
    /// </summary>
    public void viewText(string[] strs)
    {
        for (int i = 0; i < strs.Length; i++)
        {
            // str is never reset, so a later call appends to the earlier text.
            str += strs[i];
            // A newline follows only entries that are non-empty and not last, so {"a","","b"}
            // gives "a\nb".
            if(i != strs.Length -1 && strs[i] != string.Empty)
            {
                str += "\n";
            }
        }
        view.text = str;
    }


    public void viewText(string[] strs, GameObject libao)
    {
        for (int i = 0; i < strs.Length; i++)
        {
            str += strs[i];
            if (i != strs.Length - 1 && strs[i] != string.Empty)
            {
                str += "\n";
            }
        }
        view.text = str;
        _liBao = libao;
    }

    public void removeThis()
    {
        // The linked object is destroyed before the popup itself.
        if (_liBao != null)
        {
            Destroy(_liBao);
        }
        GameObject.Destroy(gameObject);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
