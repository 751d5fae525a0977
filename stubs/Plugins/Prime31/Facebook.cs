// Stand-in for the Prime31 Facebook plug-in (not rebuilt): the graph request of AmFacebook.GetID.
// There is no network here: "me" answers at once, from the one local test account that
// FacebookAndroid's settings describe.
using System;
using System.Collections;

namespace Prime31
{
	public enum HTTPVerb
	{
		GET,
	}

	public class Facebook
	{
		static readonly Facebook sInstance = new Facebook();

		public static Facebook instance { get { return sInstance; } }

		/// <summary>Calls back at once. "me" (the only path asked) gives (null, Hashtable{"id"}) for
		/// the test account (signed in or not, as the design asks); with FacebookAndroid.Offline it
		/// gives (error text, null).</summary>
		public void graphRequest(string path, HTTPVerb verb, Action<string, object> completion)
		{
			if (completion == null) return;
			if (FacebookAndroid.Offline) { completion("The Internet connection appears to be offline.", null); return; }

			Hashtable me = new Hashtable();
			me["id"] = FacebookAndroid.AccountId;
			completion(null, me);
		}
	}
}
