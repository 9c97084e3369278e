using UnityEngine;
using System.Collections.Generic;

public class armOriginal : MonoBehaviour {
	//This takes 2 points and calculates a quadratic curve between them.
	//The thought is that the middle point between both transforms will be the elbow of the arm.
	//This vairibale stores the location of that elbow
	public Transform p1;				//Start of the curve
	public Transform p2;				//End of the curve
	public float armLength;				//Length of the arm. 
	private Vector3 elbowPosition;		//The position of the elbow joint
	LineRenderer lineRenderer;			//The line renderer with the arm
	public AnimationCurve widthCurve;	//The curve for the width value of the arm, I'm using talons to bind everything together
	public bool colliders;				//Bool to check if we want colliders on the arm
	public bool autoRotate;				//Bool to check if we want the elbow to automaticly face the correct way
	public float bend;					//Controls the way the arm is bendng; if the arms are facing in or out

	int length = 20;					//Amount of colliders to make
	List<GameObject> col = new List<GameObject> ();

	//Start sets everything, meow
	void Start()
	{
		//we store the LineRenderer component in lineRenderer
		lineRenderer = GetComponent<LineRenderer>();
		//if colliders is a yes, we loop to create the colliders
		lineRenderer.positionCount = length;
		lineRenderer.widthCurve = widthCurve;
		if(colliders)
		{
			generateColliders();
		}
		calculateArm();

	}

	void generateColliders()
	{
		//this loops amount of times of our resolution of the line
		//here we set up the colliders so that they follow the curve of the arm, weee
		for (int i = 0; i < length; i++) 
		{
			float seg = length /100f;
			float s = i / seg / 100;
			GameObject oldcol = GameObject.CreatePrimitive(PrimitiveType.Sphere);
			float width = widthCurve.Evaluate(s)/10;
			oldcol.transform.localScale = new Vector3(width,width,width);
			oldcol.transform.parent = transform;
			oldcol.transform.position = lineRenderer.GetPosition (i);
			col.Add (oldcol);
		}
	}

	//we just run this script every update. we seek to be dominator of the graphics!
	void Update()
	{
		calculateArm();
		lineRenderer.widthCurve = widthCurve;
	}

	//Previously, I used sines and cosines so it can call all the X & Y values at once, but
	//it turns out the values cannot be called simulatenously. Well, I just made a variable for every
	//X&Y now. Trigonometric sines and cosines can make our X & Y coordinates
	//which create a circle, but we also need a width distance to adjust the size of the circle.
	//thus, we know "original arm length" by iherently setting the parameters of Vec3.Lerp
	//openPercentage & armLength works to Lerp the start and end points. This lerp cannot be clamped. We need
	//to activate this lerp, which allows the elbow to be created around the start and end points.
	void calculateArm(){
		//Vector3 for us to lerp with
		Vector3 lerpArm = Vector2.Lerp (p1.position, p2.position, 0.5f);
		float rotate = 90;
		//check to see if we want to use auto rotation. If autoRotate is true and then flip
		if(autoRotate)
		{
			float degree = directionofB(p1.position, p2.position) / 2.5f + 0.5f;
			degree = Mathf.Clamp(degree, 0, 1);
			rotate = Mathf.Lerp(90,-90, degree);
		}
		//set direction radians
		float aBtV = angleBetweenVector2(p1.position, p2.position) + rotate;
		double directionAngleInRads = degreeToRadian(aBtV);
		//calculate the radius length of the circle
		float radiusLengthMod = Mathf.LerpUnclamped (2, 1, returnOpenPercentage());
		float radiusLength = armLength / radiusLengthMod;
		//calc the angle between this point
		double lerpX = radiusLength * System.Math.Cos (directionAngleInRads);
		double lerpY = radiusLength * System.Math.Sin (directionAngleInRads);
		//we offset output of the curve to add the direction 
		//and allow us to use the bezier setup for-loop
		Vector3 vot = lerpArm + new Vector3((float)lerpX, (float)lerpY);
		//Finally we connect this to the degree change, which the two vectors connect to 
		elbowPosition = Vector2.Lerp (vot, lerpArm, returnOpenPercentage());

		//setup quad lerp. I thought I was cool but this is obviously in unity for a reason
		for(int i = 0; i < length; i++)
		{
			float seg = length /100f;
			float s = i / seg / 100;
			Vector2 pa =  Vector3.LerpUnclamped(p1.position, elbowPosition, s );
			Vector2 pb =  Vector3.LerpUnclamped(elbowPosition, p2.position, s );
			Vector2 pc = Vector3.LerpUnclamped(pa, pb, s + 0.1f);
			Vector3 point = new Vector3(pc.x, pc.y, p2.position.z);
			if(colliders)
			{
				col[i].transform.position = point;
			}
			lineRenderer.SetPosition(i, point);
		}
	}

	double degreeToRadian(double angle)
	{
		return Mathf.PI * angle / 180.0;
	}

	float returnOpenPercentage()
	{
		float disA = Vector3.Distance(p1.position, p2.position);
		float disB = (armLength/100);
		float disC = disA / disB / 100;
		return disC;
	}

	float angleBetweenVector2(Vector2 vec1, Vector2 vec2)
	{
		Vector2 diference = vec2-vec1;
		float signedAngle = (vec2.y < vec1.y)? -1 : 1f;
		return Vector2.Angle (Vector2.right, diference)*signedAngle;
	}

	float directionofB(Vector2 A, Vector2 B)
	{
		return (-A.x * B.y) + (A.y * B.x);
	}

	Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
	{
		float u = 1-t;
		float tt = t*t;
		float uu = u*u;
		float uuu = uu * u;
		float ttt = tt * t;

		Vector3 p = uuu * p0; //first term
		p += 3 * uu * t * p1; //second term
		p += 3 * u * tt * p2; //third term
		p += ttt * p3; //fourth term

		return p;
	}
}
