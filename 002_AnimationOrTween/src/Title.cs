using UnityEngine;

public class Title : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Ag.LogString("Title.cs >> Start ... Ag.mFBOrder = ConNet");
		// Asks for a network connection as soon as the title scene starts.
		Ag.mFBOrder = "ConNet";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
