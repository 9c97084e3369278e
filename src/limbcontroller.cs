/*
 * Drives a limb toward its assigned touch while active, and pins it to its starting position when
 * inactive.
 */
using UnityEngine;

public class limbcontroller : MonoBehaviour
{
    public int touchID;

    private Vector3 startPos;

    public bool active = true;

    void Start(){
        startPos = transform.position;
    }
    // Update is called once per frame
    void Update()
    {
    if(active){
        // Skips the frame when its touch index has no finger, for example index 1 with a single
        // touch.
        if(touchID >= Input.touchCount) return;
        Vector3 fingerPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(touchID).position);
        float dist = Vector3.Distance(fingerPos, transform.position);
        
        if(dist < 5.5f){
            GetComponent<Rigidbody2D>().velocity = ((fingerPos - transform.position).normalized * 10f);
        }
        }else{
            transform.position = startPos;
        }
    }
}
