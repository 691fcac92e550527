/*
 * On scene start, turns on each LunchBoxItems slot whose AppController flag is set: slots 0 to 5
 * follow Burger, ChickenFries, FrenchFries, Milk, Salad and Sandwich.
 */
using UnityEngine;

public class Controller : MonoBehaviour 
{
	
	public GameObject[] LunchBoxItems;
	
	void Start () 
	{
		if(AppController.BurgerSelected)
			LunchBoxItems[0].SetActive(true);
		
		if(AppController.ChickenFriesSelected)
			LunchBoxItems[1].SetActive(true);

		if(AppController.FrenchFriesSelected)
			LunchBoxItems[2].SetActive(true);

		if(AppController.MilkSelected)
			LunchBoxItems[3].SetActive(true);	

		if(AppController.SaladSelected)
			LunchBoxItems[4].SetActive(true);

		if(AppController.SandwichSelected)
			LunchBoxItems[5].SetActive(true);
		
	
	}
	
	void Update () 
	{
		
	}
}
