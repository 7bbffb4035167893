/*
 * Holds one public speed, which Program prints for each building after every event.
 */
using UnityEngine;

public class NPCPassingController : MonoBehaviour
{
	public float speed;
}
