// Stand-in for the Prime31 Facebook plug-in's Android side (not rebuilt): one local test account.
// Host settings are the public statics below (the Player maps --fb-id, --fb-signed-in and
// --fb-offline onto them).
namespace Prime31
{
	public class FacebookAndroid
	{
		/// <summary>The test account's id (Player --fb-id): a 15-digit id by default.</summary>
		public static string AccountId = "100000000000001";
		/// <summary>Start signed in (Player --fb-signed-in). Read and changed by the calls below.</summary>
		public static bool SignedIn = false;
		/// <summary>The network is off (Player --fb-offline): graph requests fail.</summary>
		public static bool Offline = false;

		public static void init(string appId)
		{
		}

		public static bool isSessionValid()
		{
			return SignedIn;
		}

		/// <summary>Signs in at once and raises FacebookManager.loginSucceededEvent.</summary>
		public static void loginWithRequestedPermissions(string[] permissions)
		{
			SignedIn = true;
			FacebookManager.RaiseLoginSucceeded();
		}

		public static void logout()
		{
			SignedIn = false;
		}
	}
}
