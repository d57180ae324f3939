/*
 * Pushes its 2D body up and left at Start, then snaps it back to its start position once local x
 * passes -8.
 */
using UnityEngine;

public class fuseeScript : MonoBehaviour 
{
    public Vector3 posBase;
    
	void Start () 
    {
        posBase = transform.localPosition;
        rigidbody2D.AddForce(new Vector2(-50 , 50)); 
	}

	void Update () 
    {
        if(this.transform.localPosition.x < -8)
            transform.localPosition = posBase;
	}
}
