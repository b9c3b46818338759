// Stand-ins for outside code that can't be had here: the road and coroutine asset packages, which
// the levels only import, the minimap's marker script, which the levels only enable, and the ad
// service, which shows no ad.
using UnityEngine;

namespace EasyRoads3Dv3 {
	// A namespace with no type in it does not reach another assembly.
	internal static class Imported {
	}
}

namespace MEC {
	internal static class Imported {
	}
}

public class bl_MiniMapItem : MonoBehaviour {
}

public class AdsTest : MonoBehaviour {
	public static void _ShowAdmobIntertitial ()
	{
		Debug.Log ("AdsTest: no ad service here, no interstitial shown");
	}
}
