/*
 * Adds a looping menu-music player on Awake and plays it only if AppController.isSound is on. The
 * static SoundSource, set by the latest instance, lets any code stop or replay it.
 */
using UnityEngine;

public class MainMenuSound : MonoBehaviour {

	public AudioClip SoundClip;
	public static AudioSource SoundSource;
	void Awake () {
		
		SoundSource = this.gameObject.AddComponent<AudioSource>();
		SoundSource.loop = true;
		SoundSource.clip = SoundClip;
		if ( AppController.isSound) {
		          
			 SoundSource.Play();
		}
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public static void StopSound ()		
	{
		SoundSource.Stop();
	}
	
	public static void PlaySound()
	{
		SoundSource.Play();
	}
}
