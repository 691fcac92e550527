/*
 * Lets the player drag this object with one finger and drop it on Destination. Touching it hides
 * RespectiveHand and shows DestinationHand. On release, if this object's renderer bounds overlap
 * Destination's, the object hides itself and shows AnimObject. Otherwise it returns to the
 * position it had at Start.
 */
using UnityEngine;

public class DragMarinationItems : MonoBehaviour {
		bool detected;
		Vector2 offset;
		public GameObject AnimObject;
		public GameObject RespectiveHand;
		public GameObject DestinationHand;
		public GameObject Destination;
	
		Vector3 initialPosition;
		// Use this for initialization
		void Start () {
				initialPosition = transform.position;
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
										// The offset keeps the grab point under the finger. For
										// example, an object at x=2 touched at x=1.5 gets offset
										// 0.5, so it does not jump to centre on the finger.
										offset = new Vector2(transform.position.x - pos.x, transform.position.y - pos.y);
										detected = true;
								}
							
						}
						if (detected == true) {
								transform.position = new Vector3(pos.x + offset.x, pos.y + offset.y, transform.position.z);
						}
						if ((Input.GetTouch(0).phase == TouchPhase.Ended) || (Input.GetTouch(0).phase == TouchPhase.Canceled)) {
								if (detected) {
										// Overlap is checked only once, on the release frame, not
										// during the drag.
										if(renderer.bounds.Intersects(Destination.renderer.bounds))
										{
										AnimObject.SetActive(true);
										DestinationHand.SetActive(false);
										gameObject.SetActive(false);
										

										}
										else
										{
													DestinationHand.SetActive(false);
													gameObject.SetActive(true);
													transform.position = initialPosition;

										}
										detected = false;
								}
						}
				
				}
		}
}
