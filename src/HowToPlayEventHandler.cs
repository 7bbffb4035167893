/*
 * While enabled, any UI click plays the click sound and loads the GamePlay scene without a
 * fade-in.
 */
using UnityEngine;

public class HowToPlayEventHandler : MonoBehaviour {

	public AudioSource ClickAudio;

	void OnEnable()
	{
		UICamera.onClick += OnClickDelegate;
	}

	void OnDisable()
	{
		UICamera.onClick -= OnClickDelegate;
	}

	void OnClickDelegate(GameObject obj)
	{	
		ClickAudio.Play();
		SingletonPlayerPref.Instance.ShouldFadeIn = false;
		Application.LoadLevel("GamePlay");
	}
}
