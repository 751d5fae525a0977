using UnityEngine;

/// 아이템 샵 다이얼로그의 아이템 변수.
public class ItemUI : Object
{
    public string mName;                    // 옵션의 이름.
    public GameObject mMainObj;             // 옵션 전체가 가지고 있는 게임 오브젝트.
    public GameObject mMenuObj;             // 옵션 페이지의 메뉴판.
    public GameObject mBackGround;          // 아이템 선택 시 배경색이 바뀌는 게임 오브젝트 받는 변수.
    public int mPrice;                      // 아이템의 가격을 받아옴.
    public bool mIsGlove;                   // 장갑이 있는지 없는지 설정해 줌.

    // 게임 오브젝트를 로드를 합니다.
    public void LoadGameObject(string pName)
    {
        // Leaves mBackGround null when no object matches the built path.
        mBackGround = GameObject.Find("UI Root/Panel/ " + pName + "/Background");
    }

    // 메뉴판에 이미지를 로드를 합니다.
    public void MenuItemList(string pName)
    {
        // The menu panel must be named "Menu_Back_" plus pName under Axis/Camera.
        mMenuObj = GameObject.Find("Axis/Camera/Menu_Back_" + pName);
    }
}
