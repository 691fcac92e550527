/*
 * Starts this object's audio only while music is on; always stops it.
 */
using UnityEngine;

public class AnimSound : MonoBehaviour {

		
	
		void StartSound()
		{
				if (AppController.isMusic) {
                
					audio.Play();
				}
		}
		void StopSound()
		{
				audio.Stop();
		}
}
