/*
 * Lets a drag move the table transform by the pointer delta, clamped inside the box spanned by
 * startDragPos and endDragPos.
 */
using UnityEngine;

public class MItemDrag : MonoBehaviour {

	public Transform table; 	//拖拽目标
	
	public Vector3 startDragPos;
	
	public Vector3 endDragPos;
	
	private float _startPosX;
	
	private float _endPosX;
	
	private float _startPosY;
	
	private float _endPoxY;
	
	// Use this for initialization
	void Start () {
		// Sorting each axis lets the two corners be given in either order. z is not clamped and is
		// set to 0 on every drag.
		_startPosX = startDragPos.x > endDragPos.x ? endDragPos.x : startDragPos.x;
		_endPosX = startDragPos.x > endDragPos.x ? startDragPos.x : endDragPos.x;
		
		_startPosY = startDragPos.y > endDragPos.y ? endDragPos.y : startDragPos.y;
		_endPoxY = startDragPos.y > endDragPos.y ? startDragPos.y : endDragPos.y;
	}
	
	void OnDrag (Vector2 delta) {
	
		Vector3 __curPos = table.transform.localPosition;
		
		__curPos += new Vector3(delta.x , delta.y , 0f);
		
		__curPos = new Vector3(Mathf.Clamp(__curPos.x , _startPosX , _endPosX) , Mathf.Clamp(__curPos.y , _startPosY , _endPoxY) , 0f) ;
		
		table.localPosition = __curPos;
	}
}
