/*
 * At scene start, turns on each Fruits slot whose AppController.Fruit0 to Fruit10 flag is set,
 * matching slot to flag by number, so the array needs an entry for every set flag up to index 10.
 */
using UnityEngine;

public class ActivateSelected : MonoBehaviour {

	public GameObject[] Fruits;
	void Start () 
	{
		if(AppController.Fruit0)
			Fruits[0].SetActive(true);
		
		if(AppController.Fruit1)
			Fruits[1].SetActive(true);
		
		if(AppController.Fruit2)
			Fruits[2].SetActive(true);

		if(AppController.Fruit3)
			Fruits[3].SetActive(true);
		
		if(AppController.Fruit4)
			Fruits[4].SetActive(true);

		if(AppController.Fruit5)
			Fruits[5].SetActive(true);
		
		if(AppController.Fruit6)
			Fruits[6].SetActive(true);

		if(AppController.Fruit7)
			Fruits[7].SetActive(true);
		
		if(AppController.Fruit8)
			Fruits[8].SetActive(true);

		if(AppController.Fruit9)
			Fruits[9].SetActive(true);
		
		if(AppController.Fruit10)
			Fruits[10].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
