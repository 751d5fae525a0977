// Stand-in for the Prime31 Facebook plug-in's event hub (not rebuilt). It sits in the global
// namespace because Register.cs uses it without "using Prime31".
using System;

public class FacebookManager
{
	public static event Action loginSucceededEvent;

	/// <summary>Raises loginSucceededEvent (the stand-in's sign-in, or a host, calls it).</summary>
	public static void RaiseLoginSucceeded()
	{
		Action handler = loginSucceededEvent;
		if (handler != null) handler();
	}
}
