using UnityEngine;

public class KickerInfo : MonoBehaviour
{

	/// <summary>
	/// Needs at least two textures; Update indexes 0 and 1 while mFlag is set.
	/// </summary>
	public Texture2D[] textrue;
	public int Num;
	public bool mFlag;
	
	// Use this for initialization
	void Start ()
	{
		mFlag = false;
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (mFlag) {//如果要显示一直摆的箭头
			// Time.time / 0.3 counts elapsed intervals; at 1.0s that is 3, giving index 1 after
			// the modulo.
			Num = (int)(Time.time / NumInterVal);
			int mNum = Num % 2;//取2时，让箭头的连续变化少几帧
			renderer.material.mainTexture = textrue [mNum];
		}

	}

	private float  NumInterVal = 0.3f;
}
