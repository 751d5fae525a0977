/*
 * On any trigger entry, the object named "KickBall" has its animation stopped and is pushed with
 * (400, 20, -200) under gravity as a solid collider. The "punching" sound then plays.
 */
using UnityEngine;

public class RightAddforce : MonoBehaviour 
{
	void Start () {
	}
	
	void Update () {
	}

    void OnTriggerEnter()
    {
        GameObject.Find( "KickBall" ).animation.Stop();
        GameObject.Find( "KickBall" ).rigidbody.AddForce( 400, 20, -200 );
        GameObject.Find( "KickBall" ).rigidbody.useGravity = true;
        GameObject.Find( "KickBall" ).collider.isTrigger = false;

        SoundManager.Instance.Play_Effect_Sound("punching");
    }
}
