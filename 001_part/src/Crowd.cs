/*
 * Animates this object's material by swapping its main texture every 0.09 seconds in an endless
 * coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Crowd : MonoBehaviour
{
	public Texture2D[] textrue;

	public int Num;

	public string[] Texturename;

	public IEnumerator Start()
	{
		yield return StartCoroutine(WaitAndPrint());
	}

	public void Update()
	{
	}

	public IEnumerator WaitAndPrint()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.09f);
			Num++;
			// Modulo 21 wraps the index, so textrue needs 21 entries.
			transform.renderer.material.mainTexture = textrue[Num % 21];
		}
	}

	public void Main()
	{
	}
}
