using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(LineRenderer))]
public class arm : MonoBehaviour {
	public Transform controller_1;			//start of the line
	public Transform controller_2; 		//end of the line
	public float armLength; 			//the length of the line
	public AnimationCurve widthCurve;	//the edit sheet for the curve
	public bool colliders;				//if you want colliders on it or not
	public float bendClosed;			//A number representing how bent the line is when closed
	public float bendOpen; 				//A number representing how bent the line is when open
	PolygonCollider2D collider2d; 		//component. only works with 2d Line Collider
	LineRenderer lineRenderer; 			//component. allows us to use line renderer

	[Range(2, 99)]
	public int segments = 20; 			//number of segments to divide the line
	[Range(-1, 1)]
	public float direction = 1; 		//an int representing which way the line is bending
	Vector3[] points;

	void Start () {
		//sets everything to zero to match with Arm_Controller
		transform.position = Vector3.zero;
		if(GetComponent<LineRenderer>() == null){gameObject.AddComponent<LineRenderer>();}
		lineRenderer = GetComponent<LineRenderer>();
		if(GetComponent<PolygonCollider2D>() == null && colliders){collider2d = gameObject.AddComponent<PolygonCollider2D>();}
		else if (!colliders){Destroy(GetComponent<PolygonCollider2D>());}
		else{collider2d = GetComponent<PolygonCollider2D>();}

		lineRenderer.widthCurve = widthCurve;
	}

	void Update () {
		//if segments = 2, game crashes, so in this case we activate corner vertices to smooth the line
		if(segments == 2)
		{ lineRenderer.numCornerVertices = 16;}
		else { lineRenderer.numCornerVertices = 0;}

		//Set up lineRenderer.
		//This is where the magic happens, but this is also where we would shift 
		//position and rotation depending on which control box we wish to use.
		points = calculateArm(controller_1.position, controller_2.position, armLength, direction, bendClosed, bendOpen, segments);
		lineRenderer.widthCurve = widthCurve;
		lineRenderer.positionCount = segments;
		lineRenderer.SetPositions(points);
		if(colliders){collider2d.points = addcollider(segments, lineRenderer);}
	}

	//calculates the position of line egments to curve the arm. Wish I was smarter :/
	public Vector3[] calculateArm(Vector3 p1, Vector3 p2, float armLength, float direction, float bendClosed, float bendOpen, int segments)
	{
		Vector3[] points = new Vector3[segments];
		Vector3 m = (p1 + p2) * 0.5f;
		//openPercentage represents the position of the controllers on the arm. 
		//We clamp it at 0 and 1
		float openPercentage = Vector3.Distance(p1, p2) / (armLength/100) /100;
		openPercentage = Mathf.Clamp(openPercentage, 0, 1);
		//here I set the direction that the arm is bending
		float angle = armLength / ((1 - openPercentage) * 2 + openPercentage * 1);
		double angleToRads = Mathf.PI * (angleBetweenVector2(p1, p2) + 90) / 180d;
		double xMove = angle * System.Math.Cos(angleToRads);
		double yMove = angle * System.Math.Sin(angleToRads);
		Vector3 v = m + new Vector3((float)xMove, (float)yMove) * direction;

		//we calculate the 0.5 middle between the given point and the v point
		Vector3 bV = v + openPercentage * (m - v);
		//we calculate the 100% middle between the v point and the controller
		Vector3 H1 = bV + (p1-m)*3;
		Vector3 H2 = bV + (p2-m)*3;
		//creates a small offset from the Handle lines (create 1/8 elbow)
		float h = ((1-openPercentage) * bendClosed + openPercentage * bendOpen);
		Vector3 offset = (H2-H1).normalized;
		Vector2 bH1 = H1 + offset * h;
		Vector2 bH2 = H2 - offset * h;

		//(Debugging) renders center lines
		debugLines(m, bV, bH1,bH2);

		#region Plot
		float seg = (segments-1) /100f;
		float s;
		for(int i=0; i< segments; i++)
		{
			s = i / seg / 100;
			Vector2 point = CalculateCubicBezierPoint(s, p1, bH1, bH2, p2);
			points[i] = new Vector3 (point.x, point.y, p2.z);
		}
		#endregion
		return points;
	}

	//(Debugging) renders center lines
	static void debugLines(Vector3 m, Vector3 elbow,  Vector2 bH1, Vector2 bH2)
	{
		Debug.DrawLine(bH1,bH2,Color.black);
		Debug.DrawLine(elbow,m, Color.black);
	}

	//returns angle from one vector too another
	float angleBetweenVector2(Vector2 vec1, Vector2 vec2)
	{
		Vector2 diference = vec2- vec1;
		float signedAngle = (vec2.y < vec1.y)? -1 : 1f;
		return Vector2.Angle (Vector2.right, diference)*signedAngle;
	}

	//calculates cubic bezer curve
	Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
	{
		Vector3 startLerp = p0 + t * (p1 - p0);
		Vector3 endLerp = p2 + t * (p3 - p2);
		Vector3 middleLerp = p1 + t * (p2 - p1);
		Vector3 firstBlend = startLerp + t * (middleLerp - startLerp);
		Vector3 secondBlend = middleLerp + t * (endLerp - middleLerp);
		Vector3 position = firstBlend + t * (secondBlend - firstBlend);
		return position;
	}

	//takes the lineRenderer and makes colliders out of all the points generated on it
	//total hack, but works very well for what this project called for
	Vector2[] addcollider(int segments, LineRenderer lineRenderer)
	{
		List<Vector2> points = new List<Vector2>();
		for(int i=1; i<segments; i++)
		{
			float seg = segments /100f;
			float s = i / seg / 100;
			float width =  widthCurve.Evaluate(s)/4; 
			Vector2 segment = lineRenderer.GetPosition(i-1) - lineRenderer.GetPosition(i);
			Vector3 perpendicular = Vector3.Cross(segment, Vector3.forward).normalized;
			Vector2 point = (perpendicular * width / 2) + lineRenderer.GetPosition(i-1);
			Vector2 point2 = (-(perpendicular * width / 2)) + lineRenderer.GetPosition(i-1);
			points.Insert(0, point2);
			points.Add(point);
			if(i == segments-1)
			{
				point = (perpendicular * width / 2) + lineRenderer.GetPosition(i);
				point2 = (-(perpendicular * width / 2)) + lineRenderer.GetPosition(i);
				points.Insert(0, point2);
				points.Add(point);
			}
		}
		return points.ToArray();
	}

	//Here begins important methods for attaching objects to the spline by t parameter. 
	//They do a good job but can sometimes fudge up.
	//I attempt to nab vector3 and rotation by quad by A B and C was most definetly wrong.
	//Originally intended for attaching  things to the arm
	public Vector3 anchorPoint(int i, float t)
	{
		if(i != points.Length - 1)
		{
			return Vector3.Lerp(points[i], points[i+1], t);
		}
		else
		{
			return Vector3.Lerp(points[i], points[i-1], t);
		}
	}

	public Vector3 getPoint(float t)
	{
		t = Mathf.Clamp(t,0f,1f);
		float maxpoint = (segments-1) * 100;
		int fakeVal = (int)Mathf.Lerp(0, maxpoint, t);
		int i = 0;
		Vector3 closest = Vector3.Lerp(points[i],points[i+1],fakeVal/100f);
		if(t > .95f)
		{
			return points[segments - 1];
		}
		if(fakeVal > 100 && fakeVal < 1000)
		{
			i = (int)(fakeVal / System.Math.Pow(10, (int)System.Math.Floor(System.Math.Log10(fakeVal))));
			closest = Vector3.Lerp(points[i],points[i+1],removeFirstDigit(fakeVal)/100f);
		}
		if(fakeVal >= 1000 )
		{
			string firstTwoDigits = fakeVal.ToString()[0].ToString() + fakeVal.ToString()[1].ToString();
			int.TryParse(firstTwoDigits, out i);

			float tHold = 0.5f;
			string holder = fakeVal.ToString();
			holder = holder.Remove(0,2);
			float.TryParse(holder, out tHold);
			closest = Vector3.Lerp(points[i],points[i+1],tHold/100f);
		}

		return closest;
	}

	public Vector3 getDirection(float t)
	{
		t = Mathf.Clamp(t,0f,1f);
		float maxpoint = (segments-1) * 100;
		int fakeVal = (int)Mathf.Lerp(0, maxpoint, t);
		int i = 0;
		Vector3 direction = points[i] - points[i+1];
		if(t > .95f)
		{
			return points[segments - 2] - points[segments - 1];
		}
		if(fakeVal > 100 && fakeVal < 1000)
		{
			i = (int)(fakeVal / System.Math.Pow(10, (int)System.Math.Floor(System.Math.Log10(fakeVal))));
			direction = points[i] - points[i+1];
		}
		if(fakeVal >= 1000 )
		{
			string firstTwoDigits = fakeVal.ToString()[0].ToString() + fakeVal.ToString()[1].ToString();
			int.TryParse(firstTwoDigits, out i);

			direction = points[i] - points[i+1];
		}

		return direction;
	}

	//In case mathamatical logorithms fail to f.uck me over again, here's some radical method for getting the remainder of an int. <3
	int removeFirstDigit(int num)
	{
		if (num < 10) return num;
		string digits = string.Empty + num;
		int i = 0;
		int.TryParse(digits.Substring(1), out i);
		return i;
	}
}
