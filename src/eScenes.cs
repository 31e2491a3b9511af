/// <summary>
/// Scene identifiers that NavigationManager maps to build indices through its table.
/// </summary>
public enum eScenes {
	SCENE_NONE = -1,
	SCENE_MAIN,
	SCENE_GAME
}
