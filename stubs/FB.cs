// Stand-in for the Facebook SDK (FB, FBResult): no sign-in or share service is reached. Init answers
// from a plug-in object of its own on the next frame, Login succeeds at once, and a feed post is
// printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public FBResult(string error)
	{
		Error = error;
	}

	public string Error { get; private set; }
}

public static class FB
{
	internal static bool initialized;

	public static bool IsLoggedIn { get; internal set; }
	public static string UserId { get; private set; }

	class Plugin : MonoBehaviour
	{
		public InitDelegate onInit;

		void Start()
		{
			initialized = true;
			Destroy(gameObject);
			onInit();
		}
	}

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
	{
		new GameObject("FacebookPlugin").AddComponent<Plugin>().onInit = onInitComplete;
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = initialized;
		UserId = initialized ? "1" : null;
		callback(new FBResult(initialized ? null : "FB.Init has not finished"));
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture,
		string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		if (initialized)
		{
			Console.WriteLine("Facebook: posts \"" + linkName + "\" " + link);
		}
		callback(new FBResult(initialized ? null : "FB.Init has not finished"));
	}
}
