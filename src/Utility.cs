/*
 * Static helpers for singletons, weighted random picks, signs, child activation and prefab
 * instantiation from Resources.
 */
using UnityEngine;

public class Utility {
	
	public static bool IsSingleton<T>(T instance, GameObject target) {
		// Because T is unconstrained, this is a plain reference check. On a duplicate the target
		// GameObject is destroyed, and false tells the caller to skip registering.
		if (instance != null) {
			Object.Destroy(target);
			return false;
		}
		
		return true;
	}
	
	public static int DrawProbas(float[] probas) {
		float p = UnityEngine.Random.value;

		float cumul = probas[0];
		int i = 0;
		// Walks the running sum until it reaches p: for {0.2, 0.5, 0.3} and p 0.6 it returns 1.
		// The weights should sum to 1.
		while (p > cumul) {
			cumul += probas[++i];
		}

		return i;
	}

	public static float Sign(float value) {
		return value < 0 ? -1 : value == 0 ? 0 : 1;
	}
	
	public static void SetActiveChildren(bool isActive, Transform transform) {
		foreach (Transform children in transform) {
			children.gameObject.SetActive(isActive);
		}
	}
	
	public static T LoadResource<T>(string resourcePath) where T : class{
		return Resources.Load(resourcePath, typeof(T)) as T;
	}
	
	public static T CreateResource<T>(string resourcePath, int index, Transform target) where T : Component {
		GameObject original = LoadResource<GameObject>(resourcePath);
		GameObject gameObject = Object.Instantiate(original) as GameObject;
		gameObject.name = original.name + "_" + index;
		Transform transform = gameObject.transform;
		transform.parent = target;
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;
		return gameObject.GetComponent<T>();
	}
}
