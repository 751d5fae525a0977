/*
 * Draws a full-screen texture whose alpha rises, then, once a coroutine flips isFadeOut after 2.5
 * seconds, falls until the Title scene loads.
 */
using UnityEngine;
using System.Collections;

public class FadeInout : MonoBehaviour {

	
	public float FadeTime = 2.0f;
	
	public bool isFadeOut;
	
	private float alphaFadeValue;
	
	public bool isBlack;
	
	
	public Texture2D FadingImg;

	
	void Start () {
		
		StartCoroutine(WaitAndPrint(2.5f));
		
		if (isFadeOut) alphaFadeValue = 1;
		
		else alphaFadeValue = 0;
	
	}
	
	void SetImage()
	{
		FadingImg = (Texture2D)Resources.Load("000Start/UI/Mobileleague_940");
	}
	
	void Update () {
	
	}
	
	void OnGUI()
	{
		// Each OnGUI call moves alpha by smoothDeltaTime/FadeTime; with FadeTime 2 a full 0-to-1
		// ramp takes about 2 seconds.
		if (isFadeOut)  alphaFadeValue -= Mathf.Clamp01(Time.smoothDeltaTime / FadeTime);
		
		else  alphaFadeValue += Mathf.Clamp01(Time.smoothDeltaTime / FadeTime);
			
		// isBlack keeps the current GUI tint; otherwise the texture is tinted black.
		if (isBlack)
		{	GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alphaFadeValue);	}
		
		else
		{	GUI.color = new Color(0, 0, 0, alphaFadeValue);	}
		

		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), FadingImg);
			
		if (alphaFadeValue < 0.01f && isFadeOut)
		{
			Application.LoadLevel("Title");
		}
	}
	
	
	IEnumerator WaitAndPrint(float waitTime) 
	{
      	yield return new WaitForSeconds(waitTime);
     	isFadeOut = true;
    }
	
}
