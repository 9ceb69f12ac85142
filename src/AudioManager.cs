/*
 * Keeps the first AudioManager alive across scene loads and destroys any later copy; PlayClip
 * plays the AudioSource at the given group and position in sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour
{
	public static AudioManager singleton;
	public List<soundGroup> sound = new List<soundGroup> ();

	
	void Awake() {
		
		if (singleton == null) {
			singleton = this;
			DontDestroyOnLoad (gameObject);
		} else if (singleton != null) {
			Destroy (gameObject);
		}
	}
	
	void PlayClip( int group, int no ){
		sound [group].clip [no].Play ();
	}
	
	[System.Serializable]
	public class soundGroup {
		public string name;
		public List <AudioSource> clip;
	}
}
