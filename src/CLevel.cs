/*
 * Holds one level's run state and tuning: score, coins, combo streak, score multiplier, speed and
 * the gap to the target, with methods that update them. AddOneContinuePass raises the multiplier
 * that AddScore and AddCoin then apply, and ResetContinuePass drops it back to 1. DoDuceDistance
 * is a coroutine that shrinks curDistance over half a second and can fire a callback once per
 * level object. Subclasses override MonitorGameEnd and the turn and wall hooks, which do nothing
 * here.
 */
using UnityEngine;
using System.Collections;
using System;

public enum LevelDegreeType
{
	Easy,
	Normal,
	Difficulty
}

[System.Serializable]
public class CLevel 
{
	/// <summary>
	/// These are the caps for curScore and curCoin, which the add methods clamp to.
	/// </summary>
	const int MAX_SCORE_NUM = 99999999;
	const int MAX_COIN_NUM = 99999999;
	
	public LevelDegreeType DegreeType;
	
	public CRunDetail startDetail;
	public Transform startPoint;
	public iTweenPath startPath;
	
	public int curScore;
	public int curCoin;
	public int dieCount;
	public float coinMul;
	
	public int continuePass; // 连续通关计数
	public int maxCombo; // 最大combo
	public int passCount; // 累计通关数
	public int colCount; // 撞墙计数
	public int changeMulPass; // 改变T值通关计数基数
	public int maxMul; // 最大T
	
	public bool useMoveInput = true;
	public bool usePoseInput = true;
	public int curLife = 3;	
	public float curSpeed = 12f; // 当前速度
	public float maxSpeed = 25f; // 最大速度
	public float initDistance = 10f; // 初始距离
	public float curDistance = 10f; // 当前距离
	public float passWallSpeed = 0.4f; // 撞墙加速
	public float passWallDuceDis = 0.4f; // 撞墙减速
	public float colWallAddDis = 0.8f; // 撞墙撞墙拉开距离
	public float acceleration = 0.05f; // 随时间改变的速度
	public int scoreMul = 10; // 分数表达式系数
	
	public int curMul = 1; // 当前T值
	public int saveMaxMul = 1; // 保存最大T
	private Transform _curEffects;
	
	public Transform camera;
	
	public int curBuildCount;
	public int maxBuildCount;
	
	public int turnPercent;

	private bool isActionCalled = false;
	
	public virtual bool MonitorGameEnd(int lifeNum)
	{
		return false;
	}
	
	/// <summary>
	/// 撞墙加速
	/// </summary>
	public void AddRunSpeed()
	{
		float tarSpeed = curSpeed + passWallSpeed;
		// The result is clamped to maxSpeed, so 24.8 + 0.4 = 25.2 becomes 25.
		curSpeed = tarSpeed >= maxSpeed ? maxSpeed : tarSpeed;
	}
	
	/// <summary>
	/// 随时间改变的速度增加
	/// </summary>
	/// <param name="deltaTime">Delta time.</param>
	public void UpdateSpeed(float deltaTime)
	{
		// Speed grows by acceleration per second, so at 0.05, sixty seconds add 3 to curSpeed.
		curSpeed = curSpeed + deltaTime * acceleration;
	}

	/// <summary>
	/// 增加分数
	/// </summary>
	/// <param name="score">Score.</param>
	public void AddScore(int score)
	{
		// The base score is scaled by scoreMul and the current multiplier, so 5 points at scoreMul
		// 10 and curMul 3 add 150.
		int tarScore = curScore + score * scoreMul * curMul;
		curScore = tarScore >= MAX_SCORE_NUM ? MAX_SCORE_NUM : tarScore;
	}
	
	/// <summary>
	/// 增加金币
	/// </summary>
	public void AddCoin(int coin)
	{
		int tarCoin = curCoin + coin * curMul;
		curCoin = tarCoin >= MAX_COIN_NUM ? MAX_COIN_NUM : tarCoin;
	}
	
	/// <summary>
	/// Adds the one continue pass.（没有特殊情况，相当于连续两次通关但撞墙）
	/// </summary>
	public void AddOneContinuePass()
	{
		continuePass ++;
		passCount ++;
		if(maxCombo < continuePass)
			maxCombo = continuePass;

		// The multiplier steps up once every changeMulPass consecutive passes and is capped at
		// maxMul. With changeMulPass 3, a streak of 7 gives 1 + 2 = 3. A changeMulPass of 0 throws
		// on the division.
		int tarMul = 1 + continuePass / changeMulPass;
		curMul = tarMul >= maxMul ? maxMul : tarMul;
		// saveMaxMul keeps the highest multiplier reached, and ResetContinuePass leaves it as it
		// is.
		saveMaxMul = curMul >= saveMaxMul ? curMul : saveMaxMul;
	}
	
	/// <summary>
	/// Resets the continue pass.
	/// </summary>
	public void ResetContinuePass()
	{
		continuePass = 0;
		curMul = 1;
	}
	
	/// <summary>
	/// Dos the duce distance.
	/// </summary>
	/// <returns>The duce distance.</returns>
	public IEnumerator DoDuceDistance(Action action)
	{
		float __time = 0.5f;
		while(__time > 0)
		{
			__time -= Time.deltaTime;
			// The cut is spread over 0.5 s, so across the frames the whole passWallDuceDis (0.4 by
			// default) is taken off.
			curDistance -= passWallDuceDis * Time.deltaTime / 0.5f;
			yield return 0;
		}
		// The callback runs at most once per CLevel instance, because isActionCalled is not
		// cleared here. It runs only if the gap has closed to 4.02 or less.
		if(curDistance <= 4.02f && !isActionCalled) // 解决转弯是判断不灵敏，撞墙时如果3.8 会出转弯墙
		{
			action();
			isActionCalled = true;
		}
	}

	#region overrideMethods
	public virtual void SpecialTurnAction() {return;}
	public virtual void SpecialWallAction() {return;}
	public virtual void ShowWalls(Vector3 direction) {return;}
	#endregion
}
