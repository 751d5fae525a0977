/*
 * When something enters this trigger, the ball references are looked up on the loaded scene's
 * controller (Training, 310Game_2 or Tutorial), then the delivered ball is hidden and the kick
 * ball shown. In any other scene nothing happens.
 */
using UnityEngine;


public class addforce : MonoBehaviour {

    private GameObject mBall;
    private GameObject ShootBall;

    
	void Start () {
	}
	
	void Update () {
	}

    void OnTriggerEnter(Collider pCol)
    {
		if (Application.loadedLevelName == "Training")
		{
        	// The references are read on each trigger rather than cached in Start, so they track
        	// whatever the controller holds at that moment.
        	mBall = GameObject.Find("ScriptObject").GetComponent<TrainingGame>().mDeleveryBall;
        	ShootBall = GameObject.Find("ScriptObject").GetComponent<TrainingGame>().mKball;
        	mBall.transform.renderer.enabled = false;
        	ShootBall.transform.renderer.enabled = true;
		}
		if (Application.loadedLevelName == "310Game_2")
        {
			// This scene keeps its balls on MainControllView, not ScriptObject, under different
			// field names.
			mBall = GameObject.Find("MainControllView").GetComponent<MainRpsMatch>().mBall;
        	ShootBall = GameObject.Find("MainControllView").GetComponent<MainRpsMatch>().mKickBall;
        	mBall.transform.renderer.enabled = false;
        	ShootBall.transform.renderer.enabled = true;
		}
		
		if (Application.loadedLevelName == "Tutorial")
		{
        	mBall = GameObject.Find("ScriptObject").GetComponent<Tutorial>().mDeleveryBall;
        	ShootBall = GameObject.Find("ScriptObject").GetComponent<Tutorial>().mKball;
        	mBall.transform.renderer.enabled = false;
        	ShootBall.transform.renderer.enabled = true;
		}
		
    }
}
