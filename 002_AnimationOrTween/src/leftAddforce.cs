/*
 * On trigger entry, the kick ball is knocked sideways and a sound is picked from the scene and the
 * values Ag.mgIsKick, Ag.mgDirection, Ag.mgSkill and Ag.mgEnemSkill. In Tutorial only the non-kick
 * case acts, and only directions 2 and 4 move the ball. In other scenes, directions 2 and 4 push
 * toward -x and directions 1 and 3 toward +x. A direction outside 1 to 4 moves nothing.
 */
using UnityEngine;

public class leftAddforce : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	}
	
	void Update () {
	}

    /// <summary>
    /// Fires for any collider entering; nothing checks which one it is.
    /// </summary>
    void OnTriggerEnter()
    {
		// Tutorial reads the ball from ScriptObject; every other scene, Training included, goes
		// through MainControllView.
		if (Application.loadedLevelName == "Tutorial")
		{
			// When mgIsKick is true in Tutorial, neither the ball nor the sound is touched.
			if (Ag.mgIsKick == true)
			{
			}
			else
			{
	        	if (Ag.mgDirection == 2 || Ag.mgDirection == 4)
	        	{
	            	GameObject.Find( "ScriptObject" ).GetComponent<Tutorial>().mKball.animation.Stop();
	            	// (-400, 20, -200) sends the ball toward -x and back along -z, about twenty
	            	// times the x/z size of the fence nudge.
	            	GameObject.Find( "ScriptObject" ).GetComponent<Tutorial>().mKball.rigidbody.AddForce( -400, 20, -200 );
	            	GameObject.Find( "ScriptObject" ).GetComponent<Tutorial>().mKball.rigidbody.useGravity = true;
	            	GameObject.Find( "ScriptObject" ).GetComponent<Tutorial>().mKball.collider.isTrigger = false;
	        	}
				
				// The sound check is independent of direction, so a direction of 5 with mgSkill 1
				// still plays the sound without moving the ball.
				if (Ag.mgSkill == 1 || Ag.mgSkill == 2)
				{
        			SoundManager.Instance.Play_Effect_Sound("punching_GoodPerfect");
				}
			}
		}
		else
		{
        	// Both branches below move the ball identically; they differ only in which value,
        	// mgEnemSkill or mgSkill, gates the sound.
        	if (Ag.mgIsKick == true)
			{
	        	if (Ag.mgDirection == 2 || Ag.mgDirection == 4)
	        	{
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.animation.Stop();
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.rigidbody.AddForce( -400, 20, -200 );
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.rigidbody.useGravity = true;
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.collider.isTrigger = false;
	        	}
				// Right Take
	        	if (Ag.mgDirection == 1 || Ag.mgDirection == 3)
	        	{
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.animation.Stop();
	            	// Mirror of the -x push: x becomes +400, while y and z stay 20 and -200.
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.rigidbody.AddForce( 400, 20, -200 );
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.rigidbody.useGravity = true;
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.collider.isTrigger = false;
	        	}

				// In the kick case the sound depends on mgEnemSkill being 1 or 2.
				if (Ag.mgEnemSkill == 1 || Ag.mgEnemSkill == 2)
				{
        			SoundManager.Instance.Play_Effect_Sound("punching_GoodPerfect");
				}
        	}
			else
			{
	        	if (Ag.mgDirection == 2 || Ag.mgDirection == 4)
	        	{
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.animation.Stop();
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.rigidbody.AddForce( -400, 20, -200 );
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.rigidbody.useGravity = true;
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.collider.isTrigger = false;
	        	}
				// Right Take
	        	if (Ag.mgDirection == 1 || Ag.mgDirection == 3)
	        	{
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.animation.Stop();
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.rigidbody.AddForce( 400, 20, -200 );
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.rigidbody.useGravity = true;
	            	GameObject.Find( "MainControllView" ).GetComponent<MainRpsMatch>().mKickBall.collider.isTrigger = false;
	        	}

				// In the non-kick case the same sound depends on mgSkill instead.
				if (Ag.mgSkill == 1 || Ag.mgSkill == 2)
				{
        			SoundManager.Instance.Play_Effect_Sound("punching_GoodPerfect");
				}
			}
		}		
    }
}
