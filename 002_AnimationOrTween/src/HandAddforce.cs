/*
 * When a collider named "Point" enters this trigger, the ball found as "deleveryBall" is hidden
 * and the one found as "KickBall" is shown.
 */
using UnityEngine;

public class HandAddforce : MonoBehaviour {

    private GameObject mBall;
    private GameObject ShootBall;
	
	void Start () {
        // Both lookups run once in Start, so both balls must already exist in the scene when this
        // object starts.
        mBall = GameObject.Find("deleveryBall").gameObject;    
        ShootBall = GameObject.Find("KickBall").gameObject;
	}
	
	void Update () {
	
	}
 
    void OnTriggerEnter(Collider pCol)
    {
        Debug.Log( pCol.name );

        if( pCol.transform.name == "Point" )
        {
            mBall.transform.renderer.enabled = false;
            ShootBall.transform.renderer.enabled = true;
        }  
        Ag.LogString( "OnTriggerEnter   *** " );
    }
}
