/*
 * Moves this wheel object each frame from the momentum and steeringAmount of the object named
 * playerCar.
 */
using UnityEngine;

[System.Serializable]
public class thumpTestWheelsSpin : MonoBehaviour
{
	public GameObject			 playerCar;
	public float				 retardAmount = 2f;

	public WheelType			 wheelType = WheelType.RearWheels;
	
	public void Update()
	{
	setWheelType();
	}

public void setWheelType()
	{
	// If no object has this name, the calls below fail on null.
	playerCar = GameObject.Find("playerCar");

	float		momentum = playerCar.GetComponent<thumpTestBuild>().momentum;
	float 		steeringAmount = playerCar.GetComponent<thumpTestBuild>().steeringAmount;


	switch(wheelType)
		{	

			case WheelType.RearWheels:
			// Rotation is applied per frame, not scaled by frame time.
			transform.Rotate(momentum * retardAmount, 0 , 0 );
			break;
			
			case WheelType.FrontWheels:
			// Yaw is replaced, not added to. For example, steeringAmount 0.5 gives 10 degrees.
			transform.localEulerAngles = new Vector3(0, steeringAmount * 20, 0);
			break;
			
		}
	}
	

}
