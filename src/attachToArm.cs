using UnityEngine;

public class attachToArm : MonoBehaviour {
	public arm arm; //class holding the struct.
	public int point; //point in the array of points we are trying to use
	[Range(0f,1)]
	public float t; //How far along the line
	void Update () 
	{
		//We take the arm and use it's function to lerp between two points and find the transform of the object
		this.transform.position = arm.anchorPoint(point, t);
		this.transform.rotation = Quaternion.LookRotation(arm.getDirection(t));
	}
}
