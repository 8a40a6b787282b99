using System;
using UnityEngine;

/// <summary>
/// On each racing car: records the last checkpoint the car passed, by its carNumber (0 the
/// player, 1 to 5 the enemies).
/// </summary>
[System.Serializable]
public class carsController_Script : MonoBehaviour
{
	//----------Last checkpoint of each car----------
	public static int player_checkPoint;
	public static int enemy1_checkPoint;
	public static int enemy2_checkPoint;
	public static int enemy3_checkPoint;
	public static int enemy4_checkPoint;
	public static int enemy5_checkPoint;
	//-----------------------------------------------
	
	public int carNumber;
	
	void Start ()
	{
		//Statics outlive the scene, so each race starts from checkpoint 0
		setCheckPoint(0);
	}
	
	void OnTriggerEnter (Collider other)
	{
		//Checkpoints are named by their number
		if(other.tag == "checkPoints")
		{
			setCheckPoint(System.Int32.Parse(other.gameObject.name));
		}
	}
	
	void setCheckPoint (int checkPoint)
	{
		switch(carNumber)
		{
			case 0:
				player_checkPoint = checkPoint;
			break;
			
			case 1:
				enemy1_checkPoint = checkPoint;
			break;
			
			case 2:
				enemy2_checkPoint = checkPoint;
			break;
			
			case 3:
				enemy3_checkPoint = checkPoint;
			break;
			
			case 4:
				enemy4_checkPoint = checkPoint;
			break;
			
			case 5:
				enemy5_checkPoint = checkPoint;
			break;
		}
	}
}
