using UnityEngine;

public class QiuJiaTiShi : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 移除自身
    /// </summary>
    public void removeThis()
    {
        // Destroys the whole GameObject, not just this component.
        Destroy(gameObject);
    }
}
