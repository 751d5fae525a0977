/*
 * Initializes Ag, starts its network, then calls Ag.UpdateAction each frame; pressing D runs
 * network quit.
 */
using UnityEngine;

public class AgInit : MonoBehaviour {
	void Start () {
		Ag.Init();
		Ag.net.StartThread(); Ag.net.ConnectNet();
		Ag.LogIntense(5, true);
		Debug.Log(" AgInit :: Start \n");
	}
	void Update() {
		Ag.UpdateAction();
		if (Input.GetKeyDown(KeyCode.D))
            Ag.net.OnApplicationQuit ();
	}
}
