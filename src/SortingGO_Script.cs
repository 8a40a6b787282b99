/*
 * Sorts GameObjects in place by names parsed as integers with a quadratic exchange sort; a
 * non-numeric name makes Int32.Parse throw.
 */
using System;
using UnityEngine;

[Serializable]
public class SortingGO_Script : MonoBehaviour
{
	public static GameObject[] SortArray(GameObject[] arrToSort)
	{
		for (int i = 0; i < arrToSort.Length; i++)
		{
			for (int j = i + 1; j < arrToSort.Length; j++)
			{
				if (System.Int32.Parse(arrToSort[i].name) > System.Int32.Parse(arrToSort[j].name))
				{
					GameObject temp = arrToSort[i];
					arrToSort[i] = arrToSort[j];
					arrToSort[j] = temp;
				}
			}
		}
		return arrToSort;
	}
}
