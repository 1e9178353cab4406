/*
 * Spins the object about its local z axis at 180 degrees per second.
 */
using UnityEngine;

public class WindRot : MonoBehaviour 
{
	int _rotSpeed = 180;
	Vector3 _rotDirection = new Vector3(0, 0, 1);
	
	void Update ()
	{
		transform.Rotate(_rotDirection * _rotSpeed * Time.deltaTime);
	}
}
