/*
 * Builds a hidden display copy of every character and tool prefab under one parent, then shows one
 * copy at a time. Characters can be posed for the start menu or the store, and tools for the
 * store. _curShow tracks the visible copy, and switching to another copy hides the old one first.
 * The Create methods must run before any Show call. The copy lists are indexed the same way as
 * players and tools, so index 2 in _players is the copy of players[2].
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CShow
{
	// 节点
	public Transform parent;
	public Transform camera;

	// 存储的内容
	public CShowPlayerInfo[] players;
	public CShowInfo[] tools;
	
	/// <summary>
	/// The copy being displayed; null until the first character is shown.
	/// </summary>
	private Transform _curShow;
	private List<Transform> _players = new List<Transform>();
	private List<Transform> _tools = new List<Transform>();

	// 在开始时创造角色
	public void CreateShowPlayer()
	{
		foreach(CShowPlayerInfo player in players)
		{
			Transform __newPlayer = Object.Instantiate(player.show) as Transform;
			__newPlayer.parent = parent;
			__newPlayer.gameObject.SetActive(false);
			_players.Add(__newPlayer);
		}
	}

	// 在开始时创造工具
	public void CreateShowTool()
	{
		foreach(CShowInfo tool in tools)
		{
			Transform __newTool = Object.Instantiate(tool.show) as Transform;
			__newTool.parent = parent;
			__newTool.gameObject.SetActive(false);
			_tools.Add(__newTool);
		}
	}

	// 设置角色展示是否显示
	public void SetShow(bool show)
	{
		parent.gameObject.SetActive(show);
	}
	
	// 在主界面中显示角色
	public void ShowPlayerInStart(int playerIndex)
	{
		ShowCurPlayerSelect(playerIndex);
		_curShow.localPosition = players[playerIndex].startPos;
		_curShow.localRotation = Quaternion.Euler(players[playerIndex].startRot);
		// Each display restarts the Animator state named Show, even when the same character is
		// shown again.
		_curShow.GetComponent<Animator>().Play("Show");
	}

	// 显示角色在商店中
	public void ShowPlayerInStore(int playerIndex)
	{
		ShowCurPlayerSelect(playerIndex);
		_curShow.localPosition = players[playerIndex].storePos;
		_curShow.localRotation = Quaternion.Euler(players[playerIndex].storeRot);
		_curShow.GetComponent<Animator>().Play("Show");
	}

	// 显示工具在商店中
	public void ShowToolInStore(int toolIndex)
	{
		// Assumes _curShow is already set, as it is after a character has been shown. Showing the
		// same tool again only resets its pose.
		if(_curShow != _tools[toolIndex])
		{
			_curShow.gameObject.SetActive(false);
			_curShow = _tools[toolIndex];
		}
		_curShow.localPosition = tools[toolIndex].storePos;
		_curShow.localRotation = Quaternion.Euler(tools[toolIndex].storeRot);
		_curShow.gameObject.SetActive(true);
	}

	// 显示当前已经选好的角色
	private void ShowCurPlayerSelect(int playerIndex)
	{
		// The null check covers the first call, when nothing is displayed yet. Showing the same
		// character again skips the hide step.
		if(_curShow != _players[playerIndex] && _curShow != null)
		{
			_curShow.gameObject.SetActive(false);
		}
		_curShow = _players[playerIndex];
		_curShow.gameObject.SetActive(true);
	}
}
