using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 加载资源图片 
/// </summary>
public class LoadPic : MonoBehaviour {

    private Image pic;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// url is a Resources path without extension. A missing texture makes tex2D2 null, and
    /// Sprite.Create then fails.
    /// </summary>
    public void loadPic(string url)
    {
        pic = GetComponent<Image>();
        pic.sprite = null;
        Texture2D tex2D2 = Resources.Load(url, typeof(Texture2D)) as Texture2D;
        // Pivot (0,0) is the texture's bottom-left corner. The Image is resized to the texture's
        // pixel size.
        Sprite support = Sprite.Create(tex2D2, new Rect(0, 0, tex2D2.width, tex2D2.height), new Vector2(0, 0));
        pic.sprite = support;
        pic.rectTransform.sizeDelta = new Vector2(tex2D2.width, tex2D2.height);

    }
}
