// Stand-in for NGUI's widgets: plain holders of what a label or sprite shows.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
    public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
    public float fillAmount = 1f;
}
