/*
 * Finds a ball and a stadium by name at start, then spins both each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class RotObject : MonoBehaviour
{
	public GameObject mStadium;

	public GameObject mBall;

	public void Start()
	{
		mBall = GameObject.Find("sball001").gameObject;
		mStadium = GameObject.Find("stadium_last04").gameObject;
	}

	public void Update()
	{
		// Degrees per frame, so spin speed follows frame rate.
		mBall.transform.Rotate(-0.9f, -0.9f, -0.9f);
		mStadium.transform.Rotate(0, -0.1f, 0);
	}

	public void Main()
	{
	}
}
