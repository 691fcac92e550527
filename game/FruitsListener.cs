/*
 * Receives fruit picks that FruitsScroller sends through SendMessage as IndexRecieved. Each pick
 * sets the matching AppController fruit flag, adds to NoOfFruitSelected and shows the matching
 * accessoryScrollerList entry. Update shows BtnNext once the count reaches five and then resets
 * the count.
 */
using UnityEngine;

public class FruitsListener : MonoBehaviour 
{
	public GameObject BtnNext;
	public GameObject[] accessoryScrollerList;
	void Start()
	{
		
	}
	
	void Update () 
	{
		// Repeat picks of the same index also add to the count, since every branch increments it.
		if(AppController.NoOfFruitSelected == 5)
	   {
		
			BtnNext.SetActive(true);
			AppController.NoOfFruitSelected = 0;
		}
		}
			
	
	/// <summary>
	/// An index outside 0 to 10 sets no flag and adds no count, but it is still used to index
	/// accessoryScrollerList.
	/// </summary>
	public void IndexRecieved(int index)
	{
		if(index == 0)
		{
			AppController.Fruit0 = true;
			AppController.NoOfFruitSelected++;
		}
		else if(index == 1)
		{
			AppController.Fruit1 = true;
			AppController.NoOfFruitSelected++;
		}
		else if(index == 2)
		{
			AppController.Fruit2 = true;
		AppController.NoOfFruitSelected++;
			
		}
		else if(index == 3)
		{
			AppController.Fruit3 = true;
			AppController.NoOfFruitSelected++;
			
		}
		else if(index == 4)
		{
			AppController.Fruit4 = true;
			AppController.NoOfFruitSelected++;
			
		}
		else if(index == 5)
		{
			AppController.Fruit5 = true;
			AppController.NoOfFruitSelected++;
			
		}
		else if(index == 6)
		{
			AppController.Fruit6 = true;
			AppController.NoOfFruitSelected++;
			
		}
		else if(index == 7)
		{
			AppController.Fruit7 = true;
			AppController.NoOfFruitSelected++;
			
		}
		else if(index == 8)
		{
			AppController.Fruit8 = true;
			AppController.NoOfFruitSelected++;
			
		}
		else if(index == 9)
		{
			AppController.Fruit9 = true;
			AppController.NoOfFruitSelected++;
			
		}
		else if(index == 10)
		{
			AppController.Fruit10 = true;
			AppController.NoOfFruitSelected++;
		}
		
		accessoryScrollerList[index].SetActive(true);
	}
	
	
	
	
}
