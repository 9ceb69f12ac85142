/*
 * Holds a list of button references; Awake and Update do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IAP : MonoBehaviour
{
	public List<Button> lockedItems;

	void Awake ()
	{
	}

	private void Update()
	{
		
	}
}
