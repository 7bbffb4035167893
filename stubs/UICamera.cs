// Stand-in for NGUI's UICamera: the touch that is being handled and the click delegate.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public GameObject current;
	}

	public delegate void VoidDelegate(GameObject go);

	public static MouseOrTouch currentTouch;
	public static VoidDelegate onClick;
}
