using UnityEngine;
using UnityEngine.UI;

public class dumbbell : MonoBehaviour {
    public float maxDistance;//the max distance the two controllers can lift the dumbell at
    public bool up; //change between a positive and negative vector, represents a full rep
    public bool canrep; //public bool to determine if the rep has been reset
    bool _up; //privated rep bool
    public float distance; //float representing the distance between the two controllers
    public Text UIText; //UI element that controls the rep counter
    public Text liftText; //UI element that controls the lift % counter
    public AnimationCurve startCurve; 
    public AnimationCurve endCurve;
	public arm left;
	public arm right;
	public Transform startPosition; //trasnform that represents the beginning of the line trajectory
	public Transform endPosition;	//tranform that represents the end of the line trajectory to score a rep
	float percentage; //number represnting the percentage of the line trajectory

    // Use this for initialization
    void Start () {
        UIText.text = gameManager.GM.score.ToString() + "/" + gameManager.GM.highscore.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		// End is passed as start, so 0 means the weight's y equals endPosition's and 100 means
		// startPosition's; rounding makes it a whole number.
		percentage = Mathf.Round(percentBetweenVector3(endPosition.position, startPosition.position, this.transform.position, 1)); //we round this to the nearest 
		liftText.text = percentage.ToString();
        // The value is clamped to 0..100, so dividing by 100 gives a valid lerp factor.
        liftText.color = Color.Lerp(Color.red, Color.green, percentage / 100);
		rep(); //allow system to determine reps
    }
	//the system below is pretty simple. 
	//If the weight is in the middle at any time, allow us to the count another rep
	//If the weight exceeds the -y limit, end game because lifter failed
	//Rep only counts when lifter hits maximum weight from middle. Higer weights is higher number
	void rep(){
        UIText.text = gameManager.GM.score.ToString() + "/" + gameManager.GM.highscore.ToString();
        // Re-arms only after the weight falls below 20, so one pass can never count twice.
        if (percentage<20 && !canrep){
            canrep = true;
        }
        if (this.transform.position.y<-5)
        {
            gameManager.GM.setGameover();
        }
        // After rounding, only 99 or 100 passes; canrep is cleared so staying at the top scores
        // once.
        if (canrep && percentage>98){
            Debug.Log("REP");
            gameManager.GM.setScore(gameManager.GM.score + 1);
            canrep = false;
        }
	}
	//Function to get it the ThisMidPoint is whithin a percnetage of the midpoint of two other values
	public static float percentBetweenVector3(Vector3 start, Vector3 end, Vector3 midpoint, int axis)
	{
		// axis indexes the vector (0 x, 1 y, 2 z). If both ends share that value the ratio becomes
		// infinite and clamps to 0 or 100.
		float endOneValue = end[axis] - start[axis]; //value of first endpoint
		float endTwoValue = midpoint[axis] - start[axis]; //value of first second point
		float Value = Mathf.Clamp(((endTwoValue / endOneValue) * 100),0, 100); //return a percentage from 0 to 100.
		return Value;
	}
}
