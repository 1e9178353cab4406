using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: turns typed lines into the touches that NGUI would deliver, steps the
/// frame loop, and tells what the screen shows.
/// </summary>
public static class Shell
{
	/// <summary>
	/// Runs one command; false after quit.
	/// </summary>
	public static bool Do(string line)
	{
		string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return true;
		}
		switch (words[0])
		{
			case "click":
				Send(words[1], "OnClick", null);
				break;
			case "drag":
				Send(words[1], "OnDrag", new Vector2(Number(words[2]), Number(words[3])));
				break;
			case "tap":
				Touch(0f);
				break;
			case "swipe":
				Touch(words[1] == "left" ? -0.8f : 0.8f);
				break;
			case "wait":
				Host.Run(Number(words[1]));
				break;
			case "quit":
				Host.Quit();
				return false;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				return true;
		}
		return true;
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The active object of that name, or null.
	/// </summary>
	public static GameObject Find(string name)
	{
		foreach (GameObject go in Host.Objects())
		{
			if (go.name == name && go.activeInHierarchy)
			{
				return go;
			}
		}
		return null;
	}

	static void Send(string name, string message, object value)
	{
		GameObject go = Find(name);
		if (go == null)
		{
			Console.WriteLine(name + " is not on screen");
			return;
		}
		go.SendMessage(message, value);
		// One frame for what the message invokes, one for the Start of what that showed.
		Host.Step();
		Host.Step();
	}

	/// <summary>
	/// Presses the touch catcher and lets go after moving by a share of the screen's width.
	/// </summary>
	static void Touch(float share)
	{
		GameObject catcher = Find("TouchCatcher");
		Input.mousePosition = new Vector3(Screen.width * (0.5f - share / 2f), Screen.height / 2f, 0f);
		catcher.SendMessage("OnPress", true);
		Input.mousePosition = new Vector3(Screen.width * (0.5f + share / 2f), Screen.height / 2f, 0f);
		catcher.SendMessage("OnPress", false);
		Host.Step();
		Host.Step();
	}

	static bool Clickable(GameObject go)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			{
				if (t.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) != null)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// The active UI objects with their texts, sprites and buttons, and during a run one line
	/// of the world.
	/// </summary>
	public static string Show()
	{
		StringBuilder text = new StringBuilder();
		foreach (Transform t in MUiController.instance.GetComponentsInChildren<Transform>())
		{
			GameObject go = t.gameObject;
			UILabel label = go.GetComponent<UILabel>();
			UISprite sprite = go.GetComponent<UISprite>();
			bool click = Clickable(go);
			if (!click && (label == null || label.text == "") && sprite == null && go.GetComponent<UI2DSprite>() == null)
			{
				continue;
			}
			text.Append(click ? "  [" + go.name + "]" : "  " + go.name);
			if (label != null && label.text != "")
			{
				text.Append(" \"" + label.text.Replace("\n", " ") + "\"");
			}
			if (sprite != null && sprite.spriteName != "" && sprite.spriteName != "button")
			{
				text.Append(" <" + sprite.spriteName + (sprite.fillAmount < 1f ? " " + sprite.fillAmount.ToString("P0", CultureInfo.InvariantCulture) : "")
					+ (sprite.color != Color.white ? " gray" : "") + ">");
			}
			text.AppendLine();
		}
		MGameController game = MGameController.instance;
		if (game.curLevel != null && game.CurPlayer != null && game.CurTarget != null)
		{
			text.AppendLine(World(game));
		}
		return text.ToString();
	}

	static string World(MGameController game)
	{
		string wall = "none";
		RaycastHit hit;
		Transform player = game.CurPlayer;
		if (Physics.Raycast(player.position + Vector3.up * 0.5f, player.forward, out hit, 200f, 1 << CGameLayer.WALL_LAYER))
		{
			MNorWall norWall = hit.collider.GetComponent<MNorWall>();
			MAniWall aniWall = hit.collider.GetComponent<MAniWall>();
			wall = hit.distance.ToString("F1", CultureInfo.InvariantCulture) + " ahead, "
				+ (norWall != null ? "unbroken " + norWall.PoseType : "pose " + aniWall.PoseType);
		}
		return string.Format(CultureInfo.InvariantCulture,
			"  world: progress {0}, distance {1:F2}, lives {2}, player pose {3} lane {4}, chaser pose {5}, wall {6}",
			MGameController.progress, game.CurDistance, game.CurLife, game.GamePlayer.PoseType, game.GamePlayer.PosType,
			game.GameTarget.PoseType, wall);
	}
}
