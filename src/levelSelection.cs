/*
 * Holds a scene name and loads that scene when realPlay is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class levelSelection : MonoBehaviour
{
	public string levelScene;   // the scene Play loads

	public void realPlay()
	{
		SceneManager.LoadScene(levelScene);
	}
}
