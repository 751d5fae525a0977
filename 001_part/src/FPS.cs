/*
 * Measures frames per second over windows of updateInterval real seconds, storing the result in
 * the private fps field.
 */
using System;
using UnityEngine;

[Serializable]
public class FPS : MonoBehaviour
{
	public float updateInterval;

	private double lastInterval;

	private int frames;

	private float fps;

	public FPS()
	{
		updateInterval = 0.5f;
	}

	public void Start()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	public void OnGUI()
	{
	}

	public void Update()
	{
		frames++;
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		if (realtimeSinceStartup > lastInterval + updateInterval)
		{
			// Example: 30 frames over 0.5 s gives 60, then the count and start time reset.
			fps = (float)(frames / (realtimeSinceStartup - lastInterval));
			frames = 0;
			lastInterval = realtimeSinceStartup;
		}
	}

	public void Main()
	{
	}
}
