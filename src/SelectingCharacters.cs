/*
 * Holds a static Transform pool and counter shared by every instance.
 */
using UnityEngine;


public class SelectingCharacters : MonoBehaviour
{

	public static Transform[] pool;
	public static int counter = 0;

	void Start ()
	{

		
		
	}
	
	void Update ()
	{
		
	}

	void ClickedButton()
	{
	
	}
}
