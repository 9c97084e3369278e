using UnityEngine;

public class cameraColourLerp : MonoBehaviour {

	Color blendColor;
	public Color color1;
	public Color color2;
	public Color color3;
	public float duration = 25.0f;

	/// <summary>
	/// t runs 0 to 1 and back over twice duration seconds (25 gives a 50-second cycle); color2
	/// shows exactly at t 0.5.
	/// </summary>
	void Update()
	{
        // add Ping Pong flow
        float t = Mathf.PingPong(Time.time, duration) / duration;

        // t is your blend value!
        // a situational tool for you now, but you'll often find uses for Ping Pong in Unity
        if (t < .5)
        {
            blendColor = Color.Lerp(color1, color2, t * 2);
        }
        else
        {
            blendColor = Color.Lerp(color2, color3, (t - 0.5f) * 2);
        }

        GetComponent<Camera>().backgroundColor = blendColor;
    }
}
