/*
 * Fills the shared Facebook name and id with fixed values.
 */
using UnityEngine;

public class AgNoShare {

	public static void GenTempID () {
		Ag.mgFBUserName 		= "apps14";
		Ag.mgFBid				= "password";
	}
}
