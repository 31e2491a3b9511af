/*
 * Singleton that loads scenes by eScenes value: Start requests SCENE_GAME, and ChangeScene looks
 * up the build index in the m_scenes table and loads nothing when no entry matches.
 */
using UnityEngine;

public class NavigationManager : MonoBehaviour {

	public Scene[] m_scenes;

	private static NavigationManager m_instance;
	public static NavigationManager instance {
		get {
			return NavigationManager.m_instance;
		}
	}

	void Awake() {
		if (!Utility.IsSingleton<NavigationManager>(m_instance, gameObject))
			return;

		m_instance = this;
	}

	void Start() {
		ChangeScene(eScenes.SCENE_GAME);
	}

	/// <summary>
	/// Returns the first matching entry's index, or -1 as the not-found marker.
	/// </summary>
	private int GetSceneById(eScenes scene) {
		foreach (Scene sceneElem in m_scenes) {
			if (sceneElem.m_scene == scene)
				return sceneElem.m_sceneIndex;
		}

		return -1;
	}

	public void ChangeScene(eScenes scene) {
		int sceneId = GetSceneById(scene);

		if (sceneId != -1)
			Application.LoadLevel(sceneId);
	}
}
