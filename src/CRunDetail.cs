/*
 * Describes a straight run segment: its direction, whether the lanes differ along x or z, and the
 * three lane coordinates. By default the run goes along +z with lanes at x = -2.2, 0 and 2.2.
 */
using UnityEngine;

[System.Serializable]
public class CRunDetail
{
	public Vector3 runDirection;
	
	public bool turnCoorIsX;
	
	public float centerCoordinate;
	public float leftCoordinate;
	public float rightCoordinate;
	
	public CRunDetail()
	{
		runDirection = new Vector3(0, 0, 1);
		
		turnCoorIsX = true;
		centerCoordinate = 0;
		leftCoordinate = -2.2f;
		rightCoordinate = 2.2f;
	}
	
	public CRunDetail(Vector3 runDirection, bool turnCoorIsX, 
		float centerCoordinate, float leftCoordinate, float rightCoordinate)
	{		
		this.runDirection = runDirection;
		
		this.turnCoorIsX = turnCoorIsX;
		this.centerCoordinate = centerCoordinate;
		this.leftCoordinate = leftCoordinate;
		this.rightCoordinate = rightCoordinate;
	}
}
