using UnityEngine;

public class RightAddforce : MonoBehaviour 
{
	void Start () {
	}
	
	void Update () {
	}

    /// <summary>
    /// No scene check: any scene using this needs an object named KickBall.
    /// </summary>
    void OnTriggerEnter()
    {
        GameObject.Find( "KickBall" ).gameObject.animation.Stop();
        GameObject.Find( "KickBall" ).gameObject.rigidbody.AddForce( 400, 20, -200 );
        GameObject.Find( "KickBall" ).gameObject.rigidbody.useGravity = true;
        // With isTrigger off, the punched ball collides instead of passing through.
        GameObject.Find( "KickBall" ).gameObject.collider.isTrigger = false;

        SoundManager.Instance.Play_Effect_Sound("punching");
    }
}
