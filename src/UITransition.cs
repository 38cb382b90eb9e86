using UnityEngine;

/// <summary>
/// Pops UI objects in and out. The renderer is not rebuilt here, so there is no animation: each
/// call only shows or hides the object.
/// </summary>
public static class UITransition {

	public static void PopIn(Transform target){
		target.gameObject.SetActive (true);
	}

	public static void PopInAndZoom(Transform target){
		PopIn (target);
	}

	public static void PopOut(Transform target){
		target.gameObject.SetActive (false);
	}
}
