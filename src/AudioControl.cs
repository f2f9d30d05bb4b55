using UnityEngine;

/// <summary>
/// Plays and stops the game's sounds by name, one AudioSource a sound. It lives in the Menu scene
/// and survives scene loads; a second copy, when the Menu loads again, removes itself.
/// </summary>
public class AudioControl : MonoBehaviour {
	public static AudioControl Instance;
	public AudioSource[] sounds;
	void Awake () {
		if (Instance != null && Instance != this) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
		// BG is the menu music, playing when the game opens.
		OpenSound ("BG");
	}

	public void OpenSound (string name) {
		for (int i = 0; i < sounds.Length; i++) {
			if (sounds [i].name == name) {
				sounds [i].Play ();
			}
		}
	}

	public void StopSound (string name) {
		for (int i = 0; i < sounds.Length; i++) {
			if (sounds [i].name == name) {
				sounds [i].Stop ();
			}
		}
	}
}
