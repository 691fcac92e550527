using UnityEngine;

public class ScrollerCategoryListener : MonoBehaviour {

		public GameObject[] accessoryScrollerList;
		

		// Use this for initialization
		void Start () {
		
		}
	
		// Update is called once per frame
		void Update () {
		
		}
	
		/// <summary>
		/// Shows only the scroller at index and hides the rest.
		/// </summary>
		public void IndexRecieved(int index)
		{
				print("Index Number Recieved from Main : " + index);
				foreach(GameObject scroller in accessoryScrollerList)
				{
						scroller.SetActive(false);
				}
				// An out-of-range index throws here, after every scroller is already hidden.
				accessoryScrollerList[index].SetActive(true);
		}
}
