using UnityEngine;

public class Time1 : MonoBehaviour
{
	float startTime;
	
	// Use this for initialization
	void Start ()
	{
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
    void OnGUI() 
    {
		float fTime = Time.time - startTime;
		
		 float m = Mathf.Floor( fTime / 60 );
		 float s = Mathf.Floor( fTime % 60 );
		 // This is hundredths of a second (0 to 99) printed with three digits, so 75.456 s shows
		 // as "01:15:045".
		 float ss = Mathf.Floor( (fTime*100.0f) % 100 );
		
		 string Str = string.Format("{0:00}:{1:00}:{2:000}",m , s, ss );
        GUI.Label( new Rect(400, 25, 100, 30 ) , Str );
    }
	
}
