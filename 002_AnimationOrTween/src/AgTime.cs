using UnityEngine;

/// <summary>
/// Countdown in game time (Time.time). Not armed: SecondsLeft() is 0.
/// </summary>
public class AgTime
{
	float mEndTime;
	bool mIsArmed;

	//------------------------------------------------------------------------ ctor
	public AgTime()
	{
	}

	public void WaitTimeFor(float pSeconds)
	{
		mEndTime = Time.time + pSeconds;
		mIsArmed = true;
	}

	/// <summary>
	/// Seconds until the end of the countdown; 0 or less once it has run out or when not armed.
	/// </summary>
	public float SecondsLeft()
	{
		if (!mIsArmed) return 0;
		return mEndTime - Time.time;
	}
}
