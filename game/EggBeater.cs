/*
 * Drags this beater with one finger and plays AnimObject's animation only while the beater
 * overlaps Destination. Moving it away pauses the animation by setting the speed to 0. The first
 * overlap also hides Destination and DestinationHand, which is why the test uses bounds stored at
 * Start. Releasing just ends the drag, and the beater stays where it was dropped.
 */
using UnityEngine;

public class EggBeater : MonoBehaviour {

		bool detected;
		Vector2 offset;
		public GameObject AnimObject;

		Animator anim;
		public GameObject RespectiveHand;
		public GameObject DestinationHand;
		public GameObject Destination;
		Vector3 initialPosition;
		// Destination's bounds, taken at Start: once hidden on first contact, it has none.
		Bounds destinationBounds;
		// Use this for initialization
		void Start () {
				anim = AnimObject.GetComponent<Animator>();
				// The animator starts frozen; only an overlap during a drag sets its speed to 1.
				anim.speed = 0;
				initialPosition = transform.position;
				destinationBounds = Destination.renderer.bounds;
		}
	
		// Update is called once per frame
		void Update () {
				if (Input.touchCount == 1) {
						Vector3 locWithZPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
						Vector2 pos = new Vector2(locWithZPos.x, locWithZPos.y);
						if (Input.GetTouch(0).phase == TouchPhase.Began && detected == false) {
							if (collider2D == Physics2D.OverlapPoint(pos)) {
                                if (AppController.isMusic) {
                                     
                                    AppController.ClickSound();
                                }
								RespectiveHand.SetActive(false);
								DestinationHand.SetActive(true);
								offset = new Vector2(transform.position.x - pos.x, transform.position.y - pos.y);
								detected = true;
							}
						}
						if (detected == true) {
								transform.position = new Vector3(pos.x + offset.x, pos.y + offset.y, transform.position.z);
			
								// This runs every frame of the drag, including the release frame.
								// Lifting the finger therefore leaves the speed at whatever that
								// last frame set: 1 if released over the target, 0 if not.
								if (renderer.bounds.Intersects(destinationBounds)) {
										AnimObject.SetActive(true);
										anim.speed = 1;
										DestinationHand.SetActive(false);
										Destination.SetActive(false);
									
								} else {
										anim.speed = 0;
								}
						}
						if ((Input.GetTouch(0).phase == TouchPhase.Ended) || (Input.GetTouch(0).phase == TouchPhase.Canceled)) {
							if (detected) {
									detected = false;
							}
						}
				}
		}
}
