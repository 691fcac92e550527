/*
 * Hides OrignalBlade when AnimStart is called and shows it again on AnimEnd.
 */
using UnityEngine;

public class Cutting : MonoBehaviour 
{
	public GameObject OrignalBlade;

	public void AnimStart()
	{
		OrignalBlade.SetActive(false);
	}
	public void AnimEnd()
	{
		OrignalBlade.SetActive(true);
	}
}
