using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SortingGO_Script : MonoBehaviour
{
	public SortingGO_Script()
	{
	}
	
	/// <summary>
	/// Sorts in place by object name parsed as an integer, so a non-numeric name throws. Returns
	/// the same array.
	/// </summary>
	public static GameObject[] SortArray(GameObject[] arrToSort)
	{
		GameObject[] arr = arrToSort;
		for (int i = 0; i < arr.Length; i++)
		{
			for (int j = i + 1; j < arr.Length; j++)
			{
				if (System.Int32.Parse(arr[i].gameObject.name.ToString()) > System.Int32.Parse(arr[j].gameObject.name.ToString()))
				{
					GameObject temp = arr[i];
					arr[i] = arr[j];
					arr[j] = temp;
				}
			}
		}
		return arr;
	}
}
