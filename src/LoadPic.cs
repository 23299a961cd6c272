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
    /// url is a Resources path without extension. A missing texture loads as null, and
    /// Sprite.Create then fails.
    /// </summary>
    public void loadPic(string url)
    {
        pic = GetComponent<Image>();
        pic.sprite = null;
        Texture2D texture = Resources.Load(url, typeof(Texture2D)) as Texture2D;
        // Pivot (0,0) is the texture's bottom-left corner. The Image is resized to the texture's
        // pixel size.
        pic.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
        pic.rectTransform.sizeDelta = new Vector2(texture.width, texture.height);

    }
}
