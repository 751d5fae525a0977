using UnityEngine;

/// <summary>
/// Script of the match scene (310Game_2) on "MainControllView". Only the two balls the
/// triggers reach are here; the match's own play is not part of these files.
/// </summary>
public class MainRpsMatch : MonoBehaviour
{
	public GameObject mBall;		// delivery ball, hidden at the kick
	public GameObject mKickBall;	// kicked ball (animation, rigidbody, collider)
}
