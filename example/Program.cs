// The example start: builds the scene in code and plays the events read from standard input.
using System;
using System.Linq;
using UnityEngine;

public class Program
{
	/// <summary>
	/// Sets the platform from an optional first argument and builds the scene. It then sends by
	/// hand the startup messages that the stub engine never sends itself. Finally it handles
	/// standard input one line at a time, printing the enemies and a status line after each.
	/// </summary>
	public static void Main(string[] args)
	{
		// Enum.Parse throws for a name that is not a RuntimePlatform member, so a bad argument
		// ends the run.
		if(args.Length > 0)
			Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[0]);

		GameObject howToPlay = new GameObject("HowToPlay");
		howToPlay.AddComponent<HowToPlayEventHandler>().ClickAudio = howToPlay.AddComponent<AudioSource>();
		howToPlay.SendMessage("OnEnable");

		GameObject prefab = new GameObject("Enemy");
		// Kept inactive so FindObjectsOfType, which skips inactive objects, does not count the
		// template as an enemy.
		prefab.SetActive(false);
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<Collider>();
		EnemyBehaviour enemy          = prefab.AddComponent<EnemyBehaviour>();
		enemy.Fire                    = prefab.AddComponent<ParticleEmitter>();
		enemy.EnemyAnimationComponent = prefab.AddComponent<Animation>();
		enemy.RunAnimationName        = "Run";

		EnemyPool pool     = new GameObject("GameLogic").AddComponent<EnemyPool>();
		pool.EnemiesPrefab = new GameObject[] { prefab };
		// x = 2 * i - 4 spaces the lanes 2 apart around zero: i from 0 to 4 gives -4, -2, 0, 2, 4,
		// all at z 30.
		for(int i = 0; i < pool.PositionForEnemy.Length; ++i)
		{
			pool.PositionForEnemy[i]          = new GameObject("Lane").transform;
			pool.PositionForEnemy[i].position = new Vector3(2 * i - 4, 0, 30);
		}

		new GameObject("PlayAgain").AddComponent<GameOver>();
		new GameObject("ReturnToMenu").AddComponent<GameOver>();
		GameObject wheels               = new GameObject("Wheels");
		NPCPassingController[] buildings = { new GameObject("Building").AddComponent<NPCPassingController>(), new GameObject("Building").AddComponent<NPCPassingController>() };
		wheels.AddComponent<IncreaseRotationVelocity>().buildings = buildings;

		foreach(string name in new[] { "GameLogic", "PlayAgain", "ReturnToMenu" })
			GameObject.Find(name).SendMessage("Start");
		// Multicast delegates run in the order added, so this printer runs after any listener
		// registered earlier for the same type.
		foreach(NotificationType type in Enum.GetValues(typeof(NotificationType)))
			NotificationCenter.defaultCenter.addListener(note => Console.WriteLine("posted " + note.type), type);

		string line;
		while((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ');
			if(Enum.TryParse(words[0], out NotificationType type))
			{
				Notification note = new Notification(type);
				if(words.Length > 1)
					note = bool.TryParse(words[1], out bool flag) ? new BoolNotification(type, flag) : new FloatNotification(type, float.Parse(words[1]));
				NotificationCenter.defaultCenter.postNotification(note);
			}
			else if(words[0] == "click")
			{
				GameObject clicked    = GameObject.Find(words[1]);
				// Set before onClick runs so handlers can read the clicked object; for an unknown
				// name, clicked is null and only onClick sees the click.
				UICamera.currentTouch = new UICamera.MouseOrTouch { current = clicked };
				if(UICamera.onClick != null)
					UICamera.onClick(clicked);
				if(clicked != null)
					clicked.SendMessage("OnClick");
			}
			else
				wheels.SendMessage(words[0]);

			if(Application.loadedLevelName == "GamePlay")
				howToPlay.SetActive(false);
			EnemyBehaviour[] enemies = GameObject.FindObjectsOfType<EnemyBehaviour>();
			foreach(EnemyBehaviour e in enemies)
				Console.WriteLine("enemy at " + e.transform.position + ", speed " + e.Speed + ", touch " + e.TouchedScreen + ", hp " + e.HP + ", bullets " + e.Bullets);
			Console.WriteLine("level " + Application.loadedLevelName + ", fade in " + SingletonPlayerPref.Instance.ShouldFadeIn + ", wheels " + string.Join(" ", buildings.Select(b => b.speed)) + ", " + enemies.Length + " enemies");
		}
	}
}
