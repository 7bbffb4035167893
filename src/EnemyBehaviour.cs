/*
 * Holds an enemy's state as public fields with no methods; Program wires Fire, the animation and
 * the run name, and prints Speed, TouchedScreen, HP and Bullets after each event.
 */
using UnityEngine;

public class EnemyBehaviour : MonoBehaviour
{
	public float           Speed;
	public float           EditableSpeed;
	public float           HP;
	public float           RunAnimationSpeed;
	public bool            TouchedScreen;
	public bool            PlayerIsDead;
	public bool            Dead;
	public bool            WaterSplash;
	public int             Bullets;
	public ParticleEmitter Fire;
	public Animation       EnemyAnimationComponent;
	public string          RunAnimationName;
}
