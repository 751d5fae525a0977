using UnityEngine;

/// 설정 > 도움말의 첫 번째 튜토리얼 화면.
public class HelpAni : MonoBehaviour
{
    /// 1. 회의실을 클릭하여 사람들을 만나보세요.
    public Texture2D[] textrue;
    /// 2. 문제를 반복해 푸세요. 입맛대로 설정도 바꿔 보세요.
    public Texture2D[] Texture2;
    /// 3. 어느 정도의 별을 모아야 합격인지는 사무실 창밖을 보세요.
    public Texture2D[] Texture3;

    public int Num = 0;
    public int Num2 = 0;
    public int Num3 = 0;

    public float NumInterVal = 0.2f;

    // 문제 발생 시 flag false.
    public bool mFlag = true;

    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        // When mFlag is false the pictures stop changing and keep their last frame.
        if (mFlag)
        {
            ///1. 회의실을 클릭하여 사람들을 만나보세요.
            Num = (int)(Time.time / NumInterVal);
            // Frame index cycles 0, 1, 2 from game time. For example, at 1.0 s with a 0.2 s
            // interval this gives 5, and 5 % 3 = 2. Each texture array needs at least three
            // entries.
            Num = Num % 3;

            ///2. 문제를 반복해 푸세요. 입맛대로 설정도 바꿔 보세요.
            Num2 = Num % 3;

            ///3. 어느 정도의 별을 모아야 합격인지는 사무실 창밖을 보세요.
            Num3 = Num % 3;

            // These objects are looked up by full path every frame. Each path must exist with a
            // UITexture, or the call fails.
            GameObject.Find("Axis/Camera/Menu_Back_Help/UI Root/ani1").GetComponent<UITexture>().material.mainTexture = textrue[Num];

            GameObject.Find("Axis/Camera/Menu_Back_Help/UI Root/ani2").GetComponent<UITexture>().material.mainTexture = Texture2[Num2];

            GameObject.Find("Axis/Camera/Menu_Back_Help/UI Root/ani3").GetComponent<UITexture>().material.mainTexture = Texture3[Num3];
        }
    }
}
