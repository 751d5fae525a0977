/*
 * Sets up and drives one run of the game from command-line options and a script of commands, one
 * per line. The constructor resets the host, reads the options, starts an in-process GameServer
 * when no --server is given, stores its address and port in Ag, and only then loads the boot
 * scene. Run passes each non-blank line that does not start with # to Do. Do splits the line into
 * words, acts through Host or on a scene object found by path, and then advances one frame. Quit
 * stops the host before the server and clears mServer.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// One run of the game as Unity would play it: the options, the boot scene, the frame loop and the
/// commands a user gives (README). Tests drive the same class.
/// </summary>
public class Game
{
    public GameServer.Server mServer;     // the in-process server stand-in, when no --server is given
    public TextWriter mOut;

    /// <summary>
    /// Host.Reset runs before Output and SceneBuilder are set, and every global the options can
    /// change is reset to its default first, so a second Game in one process starts from the same
    /// state as the first.
    /// </summary>
    public Game(string[] pArgs, TextWriter pOut)
    {
        mOut = pOut;
        // A run before this one in the same process (tests) must not keep its network thread.
        if (Ag.net != null)
            Ag.net.OnApplicationQuit();
        Host.Reset();
        Host.Output = Say;
        Host.SceneBuilder = Scenes.Build;
        Application.platform = RuntimePlatform.Android;
        Time.timeScale = 1;
        Prime31.FacebookAndroid.SignedIn = false;
        Prime31.FacebookAndroid.Offline = false;
        Prime31.FacebookAndroid.AccountId = "100000000000001";   // the default of --fb-id (README)
        Ag.mIsDebug = false;
        string aServer = null;

        // Options are read left to right and a repeated option keeps its last value. An option
        // that takes a value reads the next word through ++i, so such an option given last throws
        // IndexOutOfRangeException. An unknown option throws before any server is started.
        for (int i = 0; i < pArgs.Length; i++)
        {
            switch (pArgs[i])
            {
                case "--server": aServer = pArgs[++i]; break;
                case "--platform": Application.platform = PlatformOf(pArgs[++i]); break;
                case "--speed": Time.timeScale = float.Parse(pArgs[++i], CultureInfo.InvariantCulture); break;
                case "--fb-id": Prime31.FacebookAndroid.AccountId = pArgs[++i]; break;
                case "--fb-signed-in": Prime31.FacebookAndroid.SignedIn = true; break;
                case "--fb-offline": Prime31.FacebookAndroid.Offline = true; break;
                case "--debug": Ag.mIsDebug = true; break;
                case "--load-time": Host.AsyncLoadSeconds = float.Parse(pArgs[++i], CultureInfo.InvariantCulture); break;
                default: throw new ArgumentException("unknown option " + pArgs[i]);
            }
        }

        if (aServer == null)
        {
            mServer = new GameServer.Server(0);
            mServer.Start();
            aServer = "127.0.0.1:" + mServer.Port;
        }
        int aColon = aServer.LastIndexOf(':');
        Ag.mgIPAddr = aServer.Substring(0, aColon);
        Ag.mgPort = int.Parse(aServer.Substring(aColon + 1));

        Host.LoadSceneNow(Scenes.Boot);
    }

    static RuntimePlatform PlatformOf(string pName)
    {
        // The name is upper-cased before matching, so "ios" and "IOS" both give IPhonePlayer.
        switch (pName.ToUpperInvariant())
        {
            case "DRD": return RuntimePlatform.Android;
            case "IOS": return RuntimePlatform.IPhonePlayer;
            case "OSX": return RuntimePlatform.OSXPlayer;
        }
        throw new ArgumentException("unknown platform " + pName);
    }

    void Say(string pLine)
    {
        // The network object's finalizer may still log after the output has closed.
        try { lock (mOut) { mOut.WriteLine(pLine); mOut.Flush(); } }
        catch (Exception) { }
    }

    /// <summary>Reads commands, one a line, until quit or the end; then quits.</summary>
    public void Run(TextReader pCommands)
    {
        string aLine;
        while ((aLine = pCommands.ReadLine()) != null)
        {
            aLine = aLine.Trim();
            if (aLine.Length == 0 || aLine.StartsWith("#"))
                continue;
            Say("> " + aLine);
            // When Do returns false the game has already quit, so Run returns here without calling
            // Quit a second time.
            if (!Do(aLine))
                return;
        }
        Quit();
    }

    /// <summary>Carries out one command; false once the game has quit.</summary>
    public bool Do(string pLine)
    {
        // Empty entries are dropped, so repeated spaces never make empty words. Do is public, so
        // it can be called with a blank line; then aArg[0] throws and the catch below reports
        // "command failed".
        string[] aArg = pLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (aArg[0])
            {
                case "wait": Host.RunFor(Number(aArg[1])); return true;
                case "tap": Host.Tap(Rest(aArg, 1)); break;
                case "touch": Host.Touch(); break;
                case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), aArg[1], true)); break;
                case "click": Host.Click(Number(aArg[1]), Number(aArg[2])); break;
                case "drag": Drag(Number(aArg[1]), Number(aArg[2]), Number(aArg[3]), Number(aArg[4])); return true;
                // Example: "send UI Root/Panel OnClick" gives words send, UI, Root/Panel and
                // OnClick. PathEnd(aArg, 1) first tries e = 3, which is the path "UI Root/Panel".
                // If that object exists, aArg[3] is the method name, and with no words left no
                // argument is passed.
                case "send": { int e = PathEnd(aArg, 1); Send(Path(aArg, e), aArg[e], aArg.Length > e + 1 ? Rest(aArg, e + 1) : null); break; }
                case "text": { int e = PathEnd(aArg, 0); GameObject.Find(Path(aArg, e)).GetComponent<UIInput>().text = aArg.Length > e ? Rest(aArg, e) : ""; break; }
                case "check": GameObject.Find(Rest(aArg, 1)).GetComponent<UICheckbox>().isChecked = true; break;
                case "slider": GameObject.Find(Path(aArg, aArg.Length - 1)).GetComponent<UISlider>().sliderValue = Number(aArg[aArg.Length - 1]); break;
                case "show": Show(GameObject.Find(Rest(aArg, 1))); return true;
                case "gui": foreach (string aDraw in Host.GuiRecord.ToArray()) Say("  " + aDraw); return true;
                case "pause": Host.Pause(true); break;
                case "resume": Host.Pause(false); break;
                case "silent": mServer.SilentOnce++; return true;
                case "quit": Quit(); return false;
                default: Say("unknown command: " + aArg[0]); return true;
            }
        }
        catch (Exception ex)
        {
            // A call made through reflection wraps its failure in TargetInvocationException.
            // Reporting the inner exception shows what the called method actually threw.
            Say("command failed: " + (ex is TargetInvocationException ? ex.InnerException : ex));
            return true;
        }
        // Every command that breaks out of the switch is followed by one frame, so its effect is
        // processed before the next command is read. Commands that return earlier skip this frame.
        Host.Frame();
        return true;
    }

    static float Number(string pText)
    {
        return float.Parse(pText, CultureInfo.InvariantCulture);
    }

    static string Rest(string[] pArg, int pFrom)
    {
        return string.Join(" ", pArg.Skip(pFrom));
    }

    // A PATH may hold spaces ("UI Root/..."): it ends after the most words that name an existing
    // object and leave pKeep words after it; else after the first word.
    static int PathEnd(string[] pArg, int pKeep)
    {
        // The longest candidate is tried first, from Length - pKeep down to 3. e = 2 is never
        // looked up: it is the fallback, and it makes the path the single word aArg[1].
        for (int e = pArg.Length - pKeep; e > 2; e--)
            if (Host.Lookup(Path(pArg, e)) != null)
                return e;
        return 2;
    }

    static string Path(string[] pArg, int pEnd)
    {
        return string.Join(" ", pArg.Skip(1).Take(pEnd - 1));
    }

    // Press at the first point, release at the second a few frames later.
    void Drag(float pX1, float pY1, float pX2, float pY2)
    {
        // Four frames pass between the press and the release, and two follow the release. This
        // gives scripts reading mouse-down and mouse-up in Update separate frames for each.
        Host.Press(pX1, pY1);
        for (int i = 0; i < 4; i++)
            Host.Frame();
        Host.Release(pX2, pY2);
        Host.Frame();
        Host.Frame();
    }

    // SendMessage with ARG converted to the method's parameter: a number, a string or a collider.
    void Send(string pPath, string pMethod, string pArg)
    {
        GameObject aObj = GameObject.Find(pPath);
        if (pArg == null)
        {
            aObj.SendMessage(pMethod);
            return;
        }
        // The parameter type comes from the first component with a public or non-public instance
        // method of that name that takes exactly one parameter. If no component has one, the
        // argument is sent as a string.
        Type aType = aObj.GetComponents<Component>()
            .Select(c => c.GetType().GetMethod(pMethod, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            .Where(m => m != null && m.GetParameters().Length == 1)
            .Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault() ?? typeof(string);
        object aValue;
        // For a Collider parameter, ARG is the path of another object, and that object's collider
        // is sent. Other values are converted with the invariant culture, so "0.5" becomes a float
        // on any machine.
        if (typeof(Collider).IsAssignableFrom(aType))
            aValue = GameObject.Find(pArg).collider;
        else if (aType == typeof(string))
            aValue = pArg;
        else
            aValue = Convert.ChangeType(pArg, aType, CultureInfo.InvariantCulture);
        aObj.SendMessage(pMethod, aValue);
    }

    // Prints what a user would see of an object.
    void Show(GameObject pObj)
    {
        Vector3 aAngles = pObj.transform.eulerAngles;
        Say("  " + pObj.name + " active=" + pObj.active + " position=" + pObj.transform.position +
            (aAngles.x != 0 || aAngles.y != 0 || aAngles.z != 0 ? " angles=" + aAngles : ""));
        // Specific component types are tested before the final Behaviour test, because that test
        // would also match them. A component that matches none of the tests, such as Transform,
        // prints nothing.
        foreach (Component aComp in pObj.GetComponents<Component>())
        {
            string aText = null;
            if (aComp is UILabel) aText = "text=\"" + ((UILabel)aComp).text + "\" enabled=" + ((UILabel)aComp).enabled;
            else if (aComp is TextMesh) aText = "text=\"" + ((TextMesh)aComp).text + "\"";
            else if (aComp is UIInput) aText = "text=\"" + ((UIInput)aComp).text + "\"";
            else if (aComp is UISprite) aText = "sprite=" + ((UISprite)aComp).spriteName + " color=" + ((UISprite)aComp).color;
            else if (aComp is UITexture) aText = "texture=" + NameOf(((UITexture)aComp).material.mainTexture) + " enabled=" + ((UITexture)aComp).enabled;
            else if (aComp is GUITexture) aText = "texture=" + NameOf(((GUITexture)aComp).texture);
            else if (aComp is Renderer) aText = "enabled=" + ((Renderer)aComp).enabled + " textures=" + string.Join(",", ((Renderer)aComp).materials.Select(m => NameOf(m.mainTexture)));
            else if (aComp is Rigidbody) aText = "force=" + ((Rigidbody)aComp).force + " useGravity=" + ((Rigidbody)aComp).useGravity;
            else if (aComp is Collider) aText = "isTrigger=" + ((Collider)aComp).isTrigger;
            else if (aComp is AudioSource) aText = "volume=" + ((AudioSource)aComp).volume.ToString(CultureInfo.InvariantCulture);
            else if (aComp is Animation) aText = "playing=" + (((Animation)aComp).isPlaying ? ((Animation)aComp).playingClip : "none");
            else if (aComp is Behaviour) aText = "enabled=" + ((Behaviour)aComp).enabled;
            if (aText != null)
                Say("  " + aComp.GetType().Name + " " + aText);
        }
    }

    static string NameOf(UnityEngine.Object pObj)
    {
        return pObj == null ? "none" : pObj.name;
    }

    /// <summary>Ends the run as Unity does: OnApplicationQuit to every script, then the server stops.</summary>
    public void Quit()
    {
        // Host.Quit runs first, so the scripts' OnApplicationQuit still runs while the in-process
        // server is up.
        Host.Quit();
        if (mServer != null)
            mServer.Stop();
        mServer = null;
    }
}
