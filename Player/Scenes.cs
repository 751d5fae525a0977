extern alias UnityScript;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scene table: each scene's scripts on the object paths the code uses to find them
/// (../shared/SCENES.md §1.4). Unity's scenes are not written; this is all that stands in for them.
/// </summary>
public static class Scenes
{
    public const string Boot = "Boot";

    static readonly Dictionary<string, Action> mTable = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase)
    {
        { Boot, BuildBoot },
        { "Title", BuildTitle },
        { "menu", BuildMenu },
        { "StartMenu", BuildStartMenu },
        { "LineUp", BuildLineUp },
        { "Menu_EditT", BuildMenuEdit },
        { "300PrepareGame", BuildPrepareGame },
        { "Training", BuildTraining },
        { "Tutorial", BuildTutorial },
        { "310Game_2", BuildGame },
    };

    /// <summary>Builds the named scene (names match case-insensitively) and returns its table name.</summary>
    public static string Build(string pName)
    {
        foreach (var aPair in mTable)
        {
            if (string.Equals(aPair.Key, pName, StringComparison.OrdinalIgnoreCase))
            {
                aPair.Value();
                return aPair.Key;
            }
        }
        return null;
    }

    // A new root object, or the object at a path below a new root, carrying the script.
    static T Put<T>(string pPath) where T : Component
    {
        string[] aParts = pPath.Split('/');
        Transform aNode = new GameObject(aParts[0]).transform;
        for (int i = 1; i < aParts.Length; i++)
            aNode = aNode.FindChild(aParts[i]);
        return aNode.gameObject.AddComponent<T>();
    }

    static void BuildBoot()
    {
        Put<AgInit>("AgInit");
        Put<FadeInout>("Logo");
    }

    static void BuildTitle()
    {
        // FaceBookObj first: DontDestory's Awake keeps the object of that name.
        GameObject aFaceBook = Put<AgNet4EveryScene>("FaceBookObj").gameObject;
        aFaceBook.transform.FindChild("LodingBar/Texture").gameObject.AddComponent<MnetWorkBar>();
        Put<Title>("Title");
        Put<DontDestory>("DontDestory");
        Put<TestTest>("TestTest");
    }

    static void BuildMenu()
    {
        // The login menu's buttons are its Guest, Login, Start and Playeredit children; the music
        // object it keeps across scenes is the root "Sound".
        Transform aLoginMenu = GameObject.Find("stadium_last04/MenuCamera/LoginMenu").transform;
        Host.Attach<Menu>(aLoginMenu.gameObject, m =>
        {
            m.arrButton = new[] { "Guest", "Login", "Start", "Playeredit" }.Select(n => aLoginMenu.FindChild(n).gameObject).ToArray();
            m.Sound = new GameObject("Sound");
        });
        Put<Register>("Register");
        Put<CountryDataBase>("CountryDataBase");
        GameObject.Find("stadium_last04/sball001").AddComponent<UnityScript::RotObject>();
        Host.Attach<UnityScript::SoundPlay>(new GameObject("SoundPlay"), p => p.zz = new GameObject("zz"));
        Put<UnityScript::FPS>("FPS");
        Put<UnityScript::Crowd>("Crowd");
        Put<Time1>("Time1");
        Put<LodingBar2>("LodingBar2");
    }

    static void BuildStartMenu()
    {
        Put<Menu_M1>("Menu_M1");
        Put<HelpAni>("HelpAni");
    }

    static void BuildLineUp()
    {
        Put<LineUp>("UI_camera/Menu_2");
        Put<LodingBar>("LodingBar");
    }

    static void BuildMenuEdit()
    {
        Put<Menu_Edit>("Menu_Edit");
        Put<LodingBar>("LodingBar");
    }

    static void BuildPrepareGame()
    {
        Put<PrepareGame>("PrepareGame");
        Put<LodingBar>("LodingBar");
    }

    // The ball triggers of the kick scenes, each on an object named after its script.
    static void PutTriggers(bool pWithLeft)
    {
        Put<addforce>("addforce");
        Put<fencetrigger>("fencetrigger");
        Put<fenceTriggerR>("fenceTriggerR");
        if (pWithLeft)
            Put<leftAddforce>("leftAddforce");
    }

    static void BuildTraining()
    {
        Put<TrainingGame>("ScriptObject");
        PutTriggers(false);
        Put<RightAddforce>("RightAddforce");
        Put<HandAddforce>("HandAddforce");
        Put<LodingBar>("LodingBar");
        // The jingle ShowResult plays after the fifth kick.
        Put<AudioSource>("SoundWin").clip = new AudioClip { name = "SoundWin" };
    }

    static void BuildTutorial()
    {
        Put<Tutorial>("ScriptObject");
        Put<KickerInfo>("TutUICam/KickerInfo");
        PutTriggers(true);
        Put<LodingBar>("LodingBar");
    }

    static void BuildGame()
    {
        Put<MainRpsMatch>("MainControllView");
        PutTriggers(true);
        // The bones CerCamera follows: the keeper on the goal line, the kicker at the spot, a
        // little to the right (placeholder positions).
        GameObject.Find("keeper/Bip001").transform.position = new Vector3(0f, 0f, 0f);
        GameObject.Find("kicker/Bip001").transform.position = new Vector3(1f, 0f, 11f);
        Put<CerCamera>("CerCamera");
        Put<Crowd>("Crowd");
    }
}
