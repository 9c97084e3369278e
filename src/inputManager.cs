/*
 * With exactly one touch, gives touch index 0 to whichever arm is nearer the finger and index 1 to
 * the other, so only the nearer arm follows it.
 */
using UnityEngine;

public class inputManager : MonoBehaviour
{
    public Transform arm1;
    public Transform arm2;

    private void Update() {
        
        if(Input.touchCount == 1){
            var dist1 = Vector3.Distance(arm1.position, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position));
            var dist2 = Vector3.Distance(arm2.position, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position));
            // On a tie, arm1 becomes the follower.
            if(dist1 > dist2){
                arm1.GetComponent<limbcontroller>().touchID = 1;
                arm2.GetComponent<limbcontroller>().touchID = 0;
            }else{
                arm1.GetComponent<limbcontroller>().touchID = 0;
                arm2.GetComponent<limbcontroller>().touchID = 1;
            }
        }
    }
}
