// Stand-in for the NGUI user-interface plug-in: labels, sprites, panels, progress bars, sliders and
// button messages, with only what the game calls. Nothing is drawn; the example prints them.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public float fillAmount = 1;
}

public class UIPanel : MonoBehaviour
{
    public float alpha = 1;
}

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;
    // The object and method told when the value changes.
    public GameObject eventReceiver;
    public string functionName;
    private float mValue = 1;

    public float value
    {
        get { return mValue; }
        set
        {
            if (mValue == value) return;
            mValue = Mathf.Clamp01(value);
            if (eventReceiver == null) return;
            UIProgressBar before = current;
            current = this;
            eventReceiver.SendMessage(functionName);
            current = before;
        }
    }
}

public class UISlider : UIProgressBar
{
    public float sliderValue { get { return value; } set { this.value = value; } }
}

public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        (target != null ? target : gameObject).SendMessage(functionName);
    }
}

public class UICamera : MonoBehaviour
{
    public static Camera currentCamera;
}
