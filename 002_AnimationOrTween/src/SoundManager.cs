using UnityEngine;

/// <summary>
/// Plays the short effect sounds (clicks, whistle, kick results). One instance for the whole
/// game, made on first use on its own object "SoundManager" with an AudioSource, kept across
/// scenes. Menu_M1 sets its volume through Instance.audio.
/// </summary>
public class SoundManager : MonoBehaviour
{
	static SoundManager mInstance;

	public static SoundManager Instance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject lObj = new GameObject("SoundManager");
				lObj.AddComponent<AudioSource>();
				mInstance = lObj.AddComponent<SoundManager>();
				DontDestroyOnLoad(lObj);
			}
			return mInstance;
		}
	}

	void Awake()
	{
		// A second one (e.g. placed in a scene) gives way to the first.
		if (mInstance == null) mInstance = this;
	}

	/// <summary>
	/// Plays the clip "Sound/" + pName once; an empty name plays nothing.
	/// </summary>
	public void Play_Effect_Sound(string pName)
	{
		if (string.IsNullOrEmpty(pName)) return;

		AudioClip lClip = Resources.Load("Sound/" + pName, typeof(AudioClip)) as AudioClip;
		Debug.Log("SoundManager :: Play_Effect_Sound " + pName);
		if (lClip == null) return;
		audio.PlayOneShot(lClip);
	}
}
