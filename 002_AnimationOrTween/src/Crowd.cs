using UnityEngine;
using System.Collections;

public class Crowd : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( mFlag )
		{
			// Cycles 21 textures, one per NumInterVal seconds. At 3.05 s with 0.1 this gives 30 %
			// 21 = 9, so textrue needs 21 entries. Num is overwritten every frame.
			Num = (int)(Time.time / NumInterVal);	
			renderer.material.mainTexture = textrue[ Num % 21];
		}
	}
	
    IEnumerator WaitAndPrint(float waitTime) 
 	{
        yield return new WaitForSeconds(waitTime);
    }
	
	public Texture2D [] textrue;
	
	public int Num;
	public float NumInterVal = 0.1f;
	
	public bool mFlag = true;
}
