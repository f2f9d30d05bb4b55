using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameUI : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Scene_Menu()
	{
		SceneManager.LoadScene ("Menu");
	}
	/// <summary>
	/// The Menu's start button opens the level select.
	/// </summary>
	public void Scene_Map()
	{
		SceneManager.LoadScene ("Select_Map");
	}
	/// <summary>
	/// Loads the scene named "Scene" plus lv, for example lv 3 loads "Scene3". That scene must be
	/// in the build.
	/// </summary>
	public void Next_Scene(int lv)
	{
		SceneManager.LoadScene ("Scene"+lv);
	}

}
