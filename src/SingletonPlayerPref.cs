/// <summary>
/// Holds one shared ShouldFadeIn flag, true until code sets it.
/// </summary>
public class SingletonPlayerPref
{
	public static SingletonPlayerPref Instance = new SingletonPlayerPref();

	public bool ShouldFadeIn = true;
}
