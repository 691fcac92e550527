using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
		{
			StartCoroutine(wait());
		}
	
	/// <summary>
	/// Waits seven seconds of scaled game time, then loads scene index 1.
	/// </summary>
	public IEnumerator wait()
	{
		yield return new WaitForSeconds(7);
		Application.LoadLevel(1);
	}
}
