/*
 * Does the same as the left fence trigger: it releases the current scene's kick ball into physics
 * with a light push, gravity and a solid collider. It then plays "goal_Rightdown" on goalfence and
 * the "Goal in_1" sound. Only Training, 310Game_2 and Tutorial are handled.
 */
using UnityEngine;

public class fenceTriggerR : MonoBehaviour {

    /// <summary>
    /// Set in the Inspector; its Animation must contain a "goal_Rightdown" clip.
    /// </summary>
    public GameObject goalfence;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Any collider entering triggers this; the entering object is not checked.
    /// </summary>
    void OnTriggerEnter()
    {
		if (Application.loadedLevelName == "Training")
		{
        	GameObject.Find("ScriptObject").GetComponent<TrainingGame>().mKball.animation.Stop();
        	// (0, 20, 20) under ForceMode.Force is a small one-step push, far weaker than the
        	// (±400, 20, -200) deflections.
        	GameObject.Find("ScriptObject").GetComponent<TrainingGame>().mKball.rigidbody.AddForce(0, 20, 20);
        	GameObject.Find("ScriptObject").GetComponent<TrainingGame>().mKball.rigidbody.useGravity = true;
			// Turning off the trigger lets the now-falling ball rest against or bounce off
			// geometry.
			GameObject.Find("ScriptObject").GetComponent<TrainingGame>().mKball.collider.isTrigger = false;
        	goalfence.animation.Play("goal_Rightdown");
			SoundManager.Instance.Play_Effect_Sound("Goal in_1");
		}
		if (Application.loadedLevelName == "310Game_2")
        {
        	GameObject.Find("MainControllView").GetComponent<MainRpsMatch>().mKickBall.animation.Stop();
        	GameObject.Find("MainControllView").GetComponent<MainRpsMatch>().mKickBall.rigidbody.AddForce(0, 20, 20);
        	GameObject.Find("MainControllView").GetComponent<MainRpsMatch>().mKickBall.rigidbody.useGravity = true;
			GameObject.Find("MainControllView").GetComponent<MainRpsMatch>().mKickBall.collider.isTrigger = false;
        	goalfence.animation.Play("goal_Rightdown");
			SoundManager.Instance.Play_Effect_Sound("Goal in_1");
		}
		if (Application.loadedLevelName == "Tutorial")
		{
        	GameObject.Find("ScriptObject").GetComponent<Tutorial>().mKball.animation.Stop();
        	GameObject.Find("ScriptObject").GetComponent<Tutorial>().mKball.rigidbody.AddForce(0, 20, 20);
        	GameObject.Find("ScriptObject").GetComponent<Tutorial>().mKball.rigidbody.useGravity = true;
			GameObject.Find("ScriptObject").GetComponent<Tutorial>().mKball.collider.isTrigger = false;
        	goalfence.animation.Play("goal_Rightdown");
			SoundManager.Instance.Play_Effect_Sound("Goal in_1");
		}

    }
}
