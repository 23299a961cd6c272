/*
 * Turns key releases caught in OnGUI into calls to four virtual handlers: direction, enter, escape
 * and menu. Here each handler only plays music when one is assigned, and derived classes can
 * override them. gotoNextPage loads a scene by name only while isControllable is true, and
 * changeControllable sets that flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Windows : MonoBehaviour
{

    /// <summary>
    /// Checked only by gotoNextPage; the key handlers run regardless of it.
    /// </summary>
    public bool isControllable;

    public AudioSource music;

    public Text debug;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }

    /// <summary>
    /// 页面跳转
    /// </summary>
    /// <param name="str"></param>
    public void gotoNextPage(string str)
    {
        if(!isControllable)
        {
            return;
        }
        Application.LoadLevel(str);
    }

    /// <summary>
    /// 改变isControllable
    /// </summary>
    /// <param name="boo"></param>
    public void changeControllable(bool boo)
    {
        isControllable = boo;
    }

    /// <summary>
    /// 隐藏一个gameobject
    /// </summary>
    /// <param name="obj"></param>
    public void hideGameObject(GameObject obj)
    {
        obj.SetActive(false);
    }

    public void showGameObj(GameObject obj)
    {
        obj.SetActive(true);
    }
    /// <summary>
    /// 键盘事件
    /// </summary>
    void OnGUI()
    {
        Event e = Event.current;
        // Acting only on KeyUp gives one call per key release, however long the key is held.
        if (e.isKey && e.type == EventType.KeyUp)
        {
            if(debug != null)
            {
                // When a debug Text is assigned, it shows the released key's code as a number.
                debug.text = "ddddd:" + e.keyCode.GetHashCode();
            }
            // 10 (line feed) has no KeyCode name. Keys not listed are ignored.
            switch (e.keyCode)
            {
                case KeyCode.UpArrow:
                    addEventdirectionBtn("up");
                    break;
                case KeyCode.DownArrow:
                    addEventdirectionBtn("down");
                    break;
                case KeyCode.LeftArrow:
                    addEventdirectionBtn("left");
                    break;
                case KeyCode.RightArrow:
                    addEventdirectionBtn("right");
                    break;
                // Enter comes from JoystickButton0, Return and code 10. Escape comes from
                // JoystickButton1, Backspace and Escape. The arrow keys pass lowercase direction
                // names.
                case KeyCode.JoystickButton0:
                    //手柄按键0
                    addEventEnterBtn();
                    break;
                case KeyCode.JoystickButton1:
                    //手柄按键1
                    addEventEscBtn();
                    break;
                case KeyCode.Backspace:
                    //退格键
                    addEventEscBtn();
                    break;
                case (KeyCode)10:
                    //enter
                    addEventEnterBtn();
                    break;
                case KeyCode.Escape:
                    //esc
                    addEventEscBtn();
                    break;
                case KeyCode.Return:
                    //enter
                    addEventEnterBtn();
                    break;
                case KeyCode.Menu:
                    //菜单键
                    addEventMenuBtn();
                    break;
                
            }
        }
    }
    /// <summary>
    /// 回车事件
    /// </summary>
    public virtual void addEventEnterBtn()
    {
        // An override keeps this sound only if it calls base.addEventEnterBtn().
        if(music != null)
        {
            music.Play();
        }
    }
    /// <summary>
    /// 退出事件
    /// </summary>
    public virtual void addEventEscBtn()
    {
        // The escape key, Backspace and JoystickButton1 all arrive here. An override must call the
        // base method to keep the sound.
        if (music != null)
        {
            music.Play();
        }
    }
    /// <summary>
    /// 退出首页
    /// </summary>
    public virtual void resetInfo()
    {
    }
    /// <summary>
    /// 方向键事件
    /// </summary>
    /// <param name="str"></param>
    public virtual void addEventdirectionBtn(string str)
    {
        // Receives "up", "down", "left" or "right". An override must call the base method to keep
        // the sound.
        if (music != null)
        {
            music.Play();
        }
    }
    /// <summary>
    /// 菜单事件
    /// </summary>
    public virtual void addEventMenuBtn()
    {
        // Reached only from KeyCode.Menu, and it plays the same music as the other handlers.
        if (music != null)
        {
            music.Play();
        }
        
    }
}
