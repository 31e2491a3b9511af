/*
 * Serializable pair linking an eScenes value to a scene index, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class Scene
{
    public eScenes m_scene;
    public int m_sceneIndex;
}
