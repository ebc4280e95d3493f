// Stand-in for the GoogleAnalytics plugin. No analytics service is here: instance stays null
// unless a scene holds one (the scenes hold none), and LogScreen sends nothing.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
	}
}
