/*
 * Delays this object's audio by 2.5 seconds and keeps zz alive across scene loads.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SoundPlay : MonoBehaviour
{
	public AudioClip otherClip;

	public GameObject zz;

	public void Start()
	{
		// Halts any playback already begun so the coroutine's Play starts it afresh.
		audio.Stop();
		StartCoroutine(WaitAndPrint(2.5f));
	}

	public void Update()
	{
	}

	public void Awake()
	{
		DontDestroyOnLoad(zz);
	}

	public IEnumerator WaitAndPrint(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		audio.Play();
		print("WaitAndPrint " + Time.time);
	}

	public void Main()
	{
	}
}
