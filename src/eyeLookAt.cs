using UnityEngine;

public class eyeLookAt : MonoBehaviour {

	public Transform target;
	public Vector3 direction;
	private Vector3 offset;
	public float amount = 0.01f;
	// Use this for initialization
	void Start () {
		// The start position is the rest point; each frame the eye sits at most amount units from
		// it toward target, at a fixed z.
		offset = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		direction = (target.position - transform.position).normalized;
		Vector3 pos = (direction * amount) + offset;
		transform.position = new Vector3 (pos.x, pos.y, -0.146f);

	}
}
