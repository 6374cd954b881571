// Stand-in for the SteamManager script that ships with Steamworks.NET: it starts the Steam API when
// it wakes and runs its callbacks each frame.
using Steamworks;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
	static SteamManager instance;
	bool initialized;

	public static bool Initialized { get { return instance != null && instance.initialized; } }

	void Awake()
	{
		instance = this;
		initialized = SteamAPI.Init();
	}

	void Update()
	{
		if (initialized) SteamAPI.RunCallbacks();
	}
}
