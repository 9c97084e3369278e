/*
 * Draws a four-point bent finger from p1 through an elbow and knuckle to a fingertip, recomputed
 * each frame by calculateArm. Start fixes the renderer at four points, optionally spawns one
 * sphere per point, then places them. Update repeats the calculation, so the spheres in col keep
 * tracking the points. The distance between p1 and p2, relative to armLength, drives both the
 * elbow and the tip's angle.
 */
using UnityEngine;
using System.Collections.Generic;

public class finger : MonoBehaviour {
	public Transform p1;
	public Transform p2;
	public float armLength;
	private Vector3 elbowPosition;
	LineRenderer lineRenderer;
	public AnimationCurve widthCurve;
	public bool colliders;
	public bool autoRotate;
	public float f1, f2; //the rotation value for the lerp
	public float knuckleHeight;

	int length = 4;
	List<GameObject> col = new List<GameObject> ();
	
	void Start()
	{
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
	
	void Update()
	{
		calculateArm();
		lineRenderer.widthCurve = widthCurve;
	}
	
	void calculateArm(){
		Vector2 lerpArm = Vector2.Lerp (p1.position, p2.position, 0.5f);
		float rotate = 90;
		if(autoRotate)
		{
			// directionofB is the negated 2D cross product of the two positions; a result of 0
			// gives degree 0.5 and rotate 0, while -1.25 or less clamps degree to 0 and gives
			// rotate 90.
			float degree = directionofB(p1.position, p2.position) / 2.5f + 0.5f;
			degree = Mathf.Clamp(degree, 0, 1);
			rotate = Mathf.Lerp(90,-90, degree);
		}
		float aBtV = angleBetweenVector2(p1.position, p2.position) + rotate;
		double directionAngleInRads = degreeToRadian(aBtV);
		// Openness 0.5 (p1 and p2 half of armLength apart) gives modifier 1.5, so armLength 3
		// yields radius 2; Mathf.Lerp clamps openness above 1.
		float radiusLengthMod = Mathf.Lerp (2, 1, returnOpenPercentage());
		float radiusLength = armLength / radiusLengthMod;
		double lerpX = radiusLength * System.Math.Cos (directionAngleInRads);
		double lerpY = radiusLength * System.Math.Sin (directionAngleInRads);
		Vector2 vot = lerpArm + new Vector2 ((float)lerpX, (float)lerpY);
		// Vector2.Lerp also clamps, so once p1 and p2 are armLength apart the elbow sits at their
		// midpoint.
		elbowPosition = Vector2.Lerp (vot, lerpArm, returnOpenPercentage());
		
		// knuckleHeight 0 puts the knuckle on p2, and 1 puts it on the elbow.
		Vector2 knuckle =  Vector2.Lerp(p2.position, elbowPosition, knuckleHeight );
		
		lineRenderer.SetPosition(0, p1.position);
		lineRenderer.SetPosition(1, elbowPosition);
		lineRenderer.SetPosition(2, knuckle);
        float f_Lerp = Mathf.Lerp(f1, f2, returnOpenPercentage());
        Debug.Log(f_Lerp);
        double f_AngleInRads = degreeToRadian(f_Lerp + 90);
		double f_LerpX = 0.75f * System.Math.Cos (f_AngleInRads);
		double f_LerpY = 0.75f * System.Math.Sin (f_AngleInRads);
		// The tip sits 0.75 units from the knuckle; an f_Lerp of 0 points it straight up, since 90
		// degrees is added.
		Vector3 final = new Vector2 ((float)f_LerpX, (float)f_LerpY) + knuckle;
		lineRenderer.SetPosition(3, final);
		for (int i = 0; i < col.Count; i++)
		{
			col[i].transform.position = lineRenderer.GetPosition (i);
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
}
