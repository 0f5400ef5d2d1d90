// Stand-in for the social check-in service (HeyzapLib): counts and logs each check-in; no network.
using UnityEngine;

public static class HeyzapLib
{
	public static int checkins;

	public static void checkin ()
	{
		checkins++;
		Debug.Log ("Heyzap check-in " + checkins);
	}
}
