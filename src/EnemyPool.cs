/*
 * Keeps a fixed pool of enemy objects and reactivates them at spawn points in response to
 * notifications. Start builds the pool inactive under the GameLogic object and subscribes five
 * handlers, which OnDestroy unsubscribes. The spawn handlers search the pool circularly from a
 * random index for inactive enemies and hand each one to ConfigureEnemy. ConfigureEnemy resets
 * physics and behaviour state using the speed and touch flag that the other handlers keep current.
 * Play again replaces every pooled object with a fresh instance.
 */
using UnityEngine;

public class EnemyPool : MonoBehaviour
{
	public GameObject[] EnemiesPrefab;
	public int          PoolSize = 5;
	public Transform[]  PositionForEnemy = new Transform[5];
	public float        EnemiesActualSpeed = 10.0f;
	public Texture2D[]  EnemiesTextures = new Texture2D[4];
	public float        HitPoints = 5.0f;
	public int          FireBullets = 6;

	private GameObject[] Enemies;
	private bool         ActualTouchScreen;
	/// <summary>
	/// Rigidbody constraints of the first pooled enemy, which ConfigureEnemy uses as the state to
	/// restore.
	/// </summary>
	private RigidbodyConstraints originalConstraints;
	private int          lastUsedEnemy;

	void Start()
	{
		Enemies         = new GameObject[PoolSize];
		lastUsedEnemy   = Random.Range(0, Enemies.Length);
		
		Transform gameLogic = GameObject.Find("GameLogic").transform;

		for(int i = 0; i < PoolSize; ++i)
		{
			// Prefabs are cycled by index: with five slots and two prefabs, slots 0 to 4 use
			// prefabs 0, 1, 0, 1, 0.
			Enemies[i]              = Instantiate(EnemiesPrefab[i % EnemiesPrefab.Length], Vector3.zero, Quaternion.identity) as GameObject;
			Enemies[i].transform.parent = gameLogic;
			Enemies[i].SetActive(false);
		}

		Rigidbody rigidBody         = Enemies[0].GetComponent<Rigidbody>();
		originalConstraints         = rigidBody.constraints;

		NotificationCenter.defaultCenter.addListener(OnPlaceEnemy, NotificationType.OnSpawnEnemy);
		NotificationCenter.defaultCenter.addListener(OnSpeedUp, NotificationType.OnSpeedUp);
		NotificationCenter.defaultCenter.addListener(OnTouchedScreenAccel, NotificationType.OnTouchedScreenAccel);
		NotificationCenter.defaultCenter.addListener(OnPlaceMultipleEnemies, NotificationType.OnSpawnMultipleEnemies);
		NotificationCenter.defaultCenter.addListener(OnPressedPlayAgain, NotificationType.OnPressedPlayAgain);
	}

	void OnDestroy()
	{
		NotificationCenter.defaultCenter.removeListener(OnPlaceEnemy, NotificationType.OnSpawnEnemy);
		NotificationCenter.defaultCenter.removeListener(OnSpeedUp, NotificationType.OnSpeedUp);
		NotificationCenter.defaultCenter.removeListener(OnTouchedScreenAccel, NotificationType.OnTouchedScreenAccel);
		NotificationCenter.defaultCenter.removeListener(OnPlaceMultipleEnemies, NotificationType.OnSpawnMultipleEnemies);
		NotificationCenter.defaultCenter.removeListener(OnPressedPlayAgain, NotificationType.OnPressedPlayAgain);
	}

	private void OnPlaceEnemy(Notification note)
	{
		lastUsedEnemy = Random.Range(0, Enemies.Length);
		int lastValidEnemyFound = -1;

		// Circular scan from a random start: with five slots, a start of 3 and slots 3 and 4
		// active, slot 0 is chosen; if all are active, nothing spawns.
		for(int i = 0; i < Enemies.Length; ++i)
		{
			if(!Enemies[lastUsedEnemy].activeInHierarchy)
			{
				lastValidEnemyFound = lastUsedEnemy;
				break;
			}
			else
				lastUsedEnemy = (lastUsedEnemy + 1) % Enemies.Length;
		}

		if(lastValidEnemyFound >= 0)
			ConfigureEnemy(lastValidEnemyFound, Random.Range(0, 3), Random.Range(0, PositionForEnemy.Length));
	}

	private void OnPlaceMultipleEnemies(Notification note)
	{
		lastUsedEnemy = Random.Range(0, Enemies.Length);
		int lastValidEnemyFound = -1;
		int secondEnemyFound = -1;

		// Same circular scan, but it keeps going past the first inactive enemy to find a second;
		// finding fewer than two spawns one or none.
		for(int i = 0; i < Enemies.Length; ++i)
		{
			if(!Enemies[lastUsedEnemy].activeInHierarchy)
			{
				if(lastValidEnemyFound < 0)
				{
					lastValidEnemyFound = lastUsedEnemy;
				}
				else
				{
					secondEnemyFound = lastUsedEnemy;
					break;
				}
			}
			
			lastUsedEnemy = (lastUsedEnemy + 1) % Enemies.Length;
		}

		int indexPosition = Random.Range(0, PositionForEnemy.Length);
		if(lastValidEnemyFound >= 0)
			ConfigureEnemy(lastValidEnemyFound, Random.Range(0, 3), indexPosition);

		if(secondEnemyFound >= 0)
		{
			// An offset of 1 to Length-1 makes the second spawn point differ from the first: with
			// five points, index 4 and offset 3 give (4+3)%5 = 2.
			indexPosition = (indexPosition + Random.Range(1, PositionForEnemy.Length)) % PositionForEnemy.Length;
			ConfigureEnemy(secondEnemyFound, Random.Range(0, 3), indexPosition);
		}
	}

	private void OnSpeedUp(Notification note)
	{
		FloatNotification floatNotif = note as FloatNotification;
		// Increments accumulate, and only enemies configured afterwards get the new speed, since
		// the value is copied at spawn.
		EnemiesActualSpeed += floatNotif.varFloat;
	}

	private void OnTouchedScreenAccel(Notification note)
	{
		BoolNotification boolNotif = note as BoolNotification;
		ActualTouchScreen          = boolNotif.varBool;
	}

	private void ConfigureEnemy(int enemyIndex, int enemyTexture, int enemyPosition)
	{
		Rigidbody rigidBody         = Enemies[enemyIndex].GetComponent<Rigidbody>();
		rigidBody.velocity          = Vector3.zero;
		rigidBody.angularVelocity   = Vector3.zero;

		// Restores the original constraints and turns gravity off only when the constraints have
		// changed and gravity is on.
		if(originalConstraints != rigidBody.constraints && rigidBody.useGravity)
		{
			rigidBody.constraints   = originalConstraints;
			rigidBody.useGravity    = false;
		}

		Enemies[enemyIndex].SetActive(true);
		Enemies[enemyIndex].transform.position = PositionForEnemy[enemyPosition].position;
		Enemies[enemyIndex].transform.rotation = Quaternion.identity;

		EnemyBehaviour enemyBehaviour          = Enemies[enemyIndex].GetComponent<EnemyBehaviour>();
		enemyBehaviour.Speed                   = EnemiesActualSpeed;
		enemyBehaviour.EditableSpeed           = EnemiesActualSpeed;
		enemyBehaviour.TouchedScreen           = ActualTouchScreen;

		if(enemyBehaviour.PlayerIsDead)
			enemyBehaviour.PlayerIsDead = false;

		// Resets the remaining per-life state so a reused enemy starts with full hit points and
		// bullets, not dead, with fire and splash off.
		enemyBehaviour.HP                      = HitPoints;
		enemyBehaviour.Dead                    = false;
		enemyBehaviour.Fire.emit               = false;
		enemyBehaviour.WaterSplash             = false;
		enemyBehaviour.Bullets                 = FireBullets;

		enemyBehaviour.GetComponent<Collider>().enabled = true;

		if(enemyBehaviour.EnemyAnimationComponent != null)
		{
			enemyBehaviour.EnemyAnimationComponent.CrossFade(enemyBehaviour.RunAnimationName, 0.1f);
			enemyBehaviour.EnemyAnimationComponent[enemyBehaviour.RunAnimationName].speed = enemyBehaviour.RunAnimationSpeed;
		}
	}

	void OnPressedPlayAgain(Notification note)
	{
		Transform gameLogic = GameObject.Find("GameLogic").transform;

		for(int i = 0; i < Enemies.Length; ++i)
		{
			// Destroyed objects are replaced in the same slots, so the array length and prefab
			// cycling stay as built in Start.
			Destroy(Enemies[i]);
			Enemies[i]              = Instantiate(EnemiesPrefab[i % EnemiesPrefab.Length], Vector3.zero, Quaternion.identity) as GameObject;
			Enemies[i].transform.parent = gameLogic;
			Enemies[i].SetActive(false);
		}
	}
}
