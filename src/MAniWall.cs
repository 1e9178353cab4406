/*
 * Judges the player passing a wall that has a chosen pose. Leaving the center lane costs all life.
 * A matching pose raises the combo, effects and scoring. Any other pose costs one life, spawns the
 * collided wall and destroys this wall.
 */
using UnityEngine;

/// <summary>
///  人物动画墙，只存在PLAYER这个随机生成的墙
/// </summary>
public class MAniWall : MonoBehaviour 
{
	public CAniWall wall;
	
	public PlayerPoseAniType PoseType
	{
		get
		{
			return wall.poseType;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{ 
		if (!other.CompareTag(CGameTap.GAMEPLAYER_TAP))
		{
			return;
		}
	
		// 撞墙
		if (MGameController.instance.GamePlayer.PosType != PlayerPositionType.Center)
		{
			MGameController.instance.CurLife = 0;
			
			// 更新UI试图显示生命
			MUiController.instance.UpdateLife();
			
			// 表现撞碰到墙
			MGameController.instance.GamePlayer.SetOtherAni(PlayerOtherAniType.Collide);
			
			// 人物死亡
			MGameController.instance.JudgePlayerDie();
			
			// 创建碰撞到障碍的音频
			MGameController.instance.CreateAudio(GameAudioType.ColObstacle);

			Object.DestroyObject(gameObject);
		}
		// 正确墙
		else if (MGameController.instance.GamePlayer.PoseType == wall.poseType)
		{
			// 创建穿过障碍的效果
			MGameController.instance.CreatePassWallEffect(MGameController.instance.GamePlayer.passEffectParent, (int)PoseType);
			
			// 创建穿过障碍的音频
			MGameController.instance.CreateAudio(GameAudioType.PassWall);
			
			// The combo is incremented before RulerAction and ShowMulEffect so that both see the
			// new count.
			MGameController.instance.AddOneContinuePass();
			
			if (MGameController.instance.RulerAction != null)
			{
				MGameController.instance.RulerAction();
			}
			
			// 显示倍数特效
			MGameController.instance.ShowMulEffect();
			
			// 设置目标动物的移动
			MGameController.instance.GameTargetPersonAction();		
			
			// 连续穿过障碍，缩小目标动物和人物之间的距离
			MGameController.instance.DuceDistance();
			
			// 显示连续穿过障碍
			MUiController.instance.ShowCombo();
		}
		// 错误墙
		else
		{
			MGameController.instance.GamePlayer.SetOtherAni(PlayerOtherAniType.Collide);
		
			MGameController.instance.CreateColWallEffect(transform.position + new Vector3(0, 1, 0), transform.rotation.eulerAngles);

			MGameController.instance.ResetContinuePass();
			
			MGameController.instance.ShowMulEffect();

			MGameController.instance.ColCount++;

			if (MGameController.instance.RulerAction != null)
			{
				MGameController.instance.RulerAction();
			}

			// Life is decremented before the check, so the replacement wall and the extra distance
			// happen only if the player survives this hit.
			MGameController.instance.CurLife--;

			if (MGameController.instance.CurLife > 0)
			{
				MGameController.instance.AddDistance();
				
				// The collided wall is spawned in this wall's place before this wall is destroyed
				// below.
				wall.CollideWall(transform);
			}
			
			// 人物死亡
			MGameController.instance.JudgePlayerDie();
			
			// 更新UI试图显示生命
			MUiController.instance.UpdateLife();
			
			// 创建碰撞到障碍的音频
			MGameController.instance.CreateAudio(GameAudioType.ColObstacle);

			Object.DestroyObject(gameObject);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (!other.CompareTag(CGameTap.GAMEPLAYER_TAP))
		{
			return;
		}

		// Leaving the trigger clears the player's wall-seen flag whatever the outcome.
		MGameController.instance.GamePlayer.hadSeeWall = false;	
	}

	/// <summary>
	/// 设置人物当前形态墙
	/// </summary>
	/// <param name="poseType">形态类型.</param>
	public void SetPoseType(PlayerPoseAniType poseType)
	{
		wall.SetPoseType(poseType);
	}
}
