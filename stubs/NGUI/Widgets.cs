// Stand-in for the NGUI widgets that the game's menus use. Nothing is drawn: each widget keeps
// what it shows, and the host prints it. Clicks, presses and drags are the host's SendMessage of
// OnClick, OnPress(bool) and OnDrag(Vector2).
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public int fontSize;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public float fillAmount = 1f;
	public Color color = Color.white;
}

public class UI2DSprite : MonoBehaviour
{
}

public class UIPanel : MonoBehaviour
{
}
