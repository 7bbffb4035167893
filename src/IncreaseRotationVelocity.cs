/*
 * Sets every listed controller's speed to a fixed value: 40 when increasing, 10 when decreasing.
 */
using UnityEngine;

public class IncreaseRotationVelocity : MonoBehaviour
{
	public NPCPassingController[] buildings;

	public void IncreaseWheelVelocity ()
	{
		for(int i = 0; i < buildings.Length; ++i)
			buildings[i].speed = 40f;
	}

	public void DecreaseWheelVelocity ()
	{
		for(int i = 0; i < buildings.Length; ++i)
			buildings[i].speed = 10f;
	}
}
