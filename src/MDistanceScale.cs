/*
 * Drives two markers along a vertical ruler. On enable, the target marker slides out over 2.5
 * seconds. Each RulerAction from MGameController eases both markers in 0.1 seconds toward heights
 * derived from the pass and collision counts. _perDistance converts game distance into local ruler
 * height.
 */
using UnityEngine;
using System.Collections;

public class MDistanceScale : MonoBehaviour {
	
	public Transform playerPoint;
	
	public Transform targetPoint;
	
	public float topPos;
	
	public float bootmPos;
	
	public float rulerScale;
	
	private float _perDistance;
	
	void Awake()
	{
		// rulerScale must be non-zero; with topPos 400, bootmPos 0 and rulerScale 20, each unit is
		// 20 local units.
		_perDistance = (topPos - bootmPos) / (rulerScale);
	}
	
	void OnEnable()
	{
		playerPoint.localPosition = Vector3.zero;
		targetPoint.localPosition = Vector3.zero;
		StartCoroutine (DoInitMove());
		// Paired with the removal in OnDisable, so each enable adds exactly one handler after both
		// markers are reset to zero.
		MGameController.instance.RulerAction += MovePoint;
	}
	
	void OnDisable()
	{
		MGameController.instance.RulerAction -= MovePoint;
	}
	
	private void MovePoint()
	{
		StartCoroutine (DoMovePoint());
	}
	
	private IEnumerator DoInitMove()
	{
		float __eTime = 2.5f;
		AnimationCurve __aimCur = AnimationCurve.Linear (0f , 0f, __eTime, (MGameController.instance.InitDistance - 4f) *_perDistance);
		
		float __time = 0f;
		while (__time < __eTime)
		{
			__time += Time.deltaTime;
			targetPoint.localPosition = new Vector3(0f , __aimCur.Evaluate(__time) , 0f);
			yield return 0;
		}
	}
	
	private IEnumerator DoMovePoint()
	{
		float __eTime  = 0.1f;
		
		// Height is passes times PassDuceDistance minus collisions times ColAddDistance, scaled by
		// _perDistance and floored at 0. For example, 3 passes at 2 and 1 collision at 1, with
		// _perDistance 20, gives 120 minus 20, which is 100.
		float __playerEnd = MGameController.instance.PassCount * _perDistance * MGameController.instance.PassDuceDistance - MGameController.instance.ColCount * _perDistance * MGameController.instance.ColAddDistance;
		if (__playerEnd <= 0f)
		{
			__playerEnd = 0f;
		}
		AnimationCurve __playerCur = AnimationCurve.Linear(0f , playerPoint.localPosition.y , __eTime , __playerEnd);

		float __tarEnd = (MGameController.instance.InitDistance - 4f) *_perDistance;
		AnimationCurve __aimCur = AnimationCurve.Linear(0f , targetPoint.localPosition.y , __eTime , __tarEnd);

		float __time = 0f;
		while (__time < __eTime)
		{
			__time += Time.deltaTime;
			playerPoint.localPosition = new Vector3(0f , __playerCur.Evaluate(__time) , 0f);
			targetPoint.localPosition = new Vector3(0f , __aimCur.Evaluate(__time) , 0f);
			yield return 0;
		}
	}
}
