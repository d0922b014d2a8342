// Stand-in for NGUI's UIInput, UISlider, UIScrollBar, UIButton, UIImageButton, UICheckbox and UIAtlas (no input or renderer): they keep their values.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string text = "";
}

public class UISlider : MonoBehaviour
{
    public float sliderValue = 1f;
}

public class UIScrollBar : MonoBehaviour
{
    public float scrollValue;
}

public class UIButton : MonoBehaviour { }

public class UIImageButton : MonoBehaviour { }

public class UICheckbox : MonoBehaviour { }

public class UIAtlas : MonoBehaviour { }
