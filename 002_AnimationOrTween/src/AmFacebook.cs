/*
 * Wraps the Prime31 Android Facebook plugin for init, session check, login and logout. GetID asks
 * the Graph API for "me" and stores the returned id in Ag. FetchImageCoroutine builds the picture
 * URL from that stored value, so it needs GetID's callback to have run first, and it must be run
 * as a Unity coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class AmFacebook
{
    private static System.Action<string, object> jo;
    
    public Texture2D mUserTexture = null;

    public void FBInit()
    {
        FacebookAndroid.init("YOUR_FACEBOOK_APP_ID");
    }


    public bool CheckValidation()
    {
        return FacebookAndroid.isSessionValid();
    }


    public void Login()
    {
        
        FacebookAndroid.loginWithRequestedPermissions(new string[] { "publish_actions", "user_games_activity" });
    }


    public void Logout()
    {
        FacebookAndroid.logout();
    }


    
    public void GetID()
    {
        Facebook.instance.graphRequest("me", HTTPVerb.GET, 
            (string error, object obj) =>
            {
                // On an error the callback returns quietly and leaves the stored id as it was.
                if (error != null)
                        return;

                Hashtable dic = obj as Hashtable;
                string strID = dic["id"].ToString();
                Ag.mgFBUserName = Ag.mgFBid = strID;
            }


            );
    } // GetID(


    // User Name , no @ pre
    public IEnumerator FetchImageCoroutine()
    {
        string url =  "http://graph.facebook.com/" + Ag.mgFBUserName + "/picture";

        WWW wObj = new WWW(url);

        yield return wObj;

        // This runs only after the download finishes; until then mUserTexture keeps its earlier
        // value, null at first.
        mUserTexture = wObj.texture;
    }

} // class AmFacebook 
