using UnityEngine;

/// <summary>
/// 游戏服饰
/// 该部分是拆分到下一层的节点上的

/// </summary>
public class MClothes : MonoBehaviour 
{
	/// <summary>
	/// 自动销毁时间
	/// </summary>
	private const int AUTO_DESTROY_TIME = 5;
	
	/// <summary>
	/// 可以换取的金币数
	/// </summary>
	public int coinAward;
	
	/// <summary>
	/// 力的大小
	/// </summary>
	public Vector3 forceSize;

	/// <summary>
	/// 笑脸表情
	/// </summary>
	public int smileIndex;

	/// <summary>
	/// 使用力作用该物体
	/// </summary>
	public bool useForce = true;

	void Start()
	{ 
		// 判断脱衣是否有刚体
		if (rigidbody != null && useForce)
		{
			// The push is applied once at spawn; objects without a Rigidbody or with useForce off
			// stay where they are.
			rigidbody.AddForce(forceSize);
		}
		
		// 5秒后销毁自身
		Object.DestroyObject(gameObject, AUTO_DESTROY_TIME);
	}
	
	/// <summary>
	/// Coins, sound, smile and the UI update happen once, because the object is destroyed at the
	/// end of this call.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{ 
		// 只对人物碰撞做处理
		if (!other.CompareTag(CGameTap.GAMEPLAYER_TAP))
		{
			return;
		}
		
		// 给与金币
		MGameController.instance.AddCoin(coinAward);
		
		// 生成碰撞金币的音频
		MGameController.instance.CreateAudio(GameAudioType.ColCoin);

		// 添加笑脸
		MUiController.instance.CreateSmile(smileIndex);
		
		// 更新金币
		MUiController.instance.UpdateCoin();
		
		// 销毁自身
		Object.DestroyObject(gameObject);
	}
}
