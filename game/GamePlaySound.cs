/*
 * Starts one looping gameplay music player, kept across scene loads, only when
 * AppController.isSound is on. The static AudioBegin flag stops later copies from adding a second
 * player until other code clears it.
 */
using UnityEngine;

public class GamePlaySound : MonoBehaviour {

		public AudioClip SoundClip;
		private AudioSource SoundSource;
		public static bool AudioBegin;
		// Use this for initialization
		void Awake () {
		if ( AppController.isSound && AudioBegin==false) {
                DontDestroyOnLoad(this.gameObject);
                SoundSource = this.gameObject.AddComponent<AudioSource>();
                SoundSource.loop = true;
                SoundSource.clip = SoundClip;
            SoundSource.volume=0.7f;
                SoundSource.Play();
				AudioBegin = true;
            }
		}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		}
}
