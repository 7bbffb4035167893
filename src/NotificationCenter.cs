/*
 * Routes typed notifications to listeners: each NotificationType maps to one multicast delegate
 * that listeners are combined into and removed from. Posting invokes that delegate synchronously
 * with the note. Subclasses carry a float or bool payload that a listener reads after casting the
 * note.
 */
using System.Collections.Generic;

public enum NotificationType
{
	OnSpawnEnemy,
	OnSpawnMultipleEnemies,
	OnSpeedUp,
	OnTouchedScreenAccel,
	OnPressedPlayAgain,
	OnPressedReturnToMenu,
	OnVideoShown
}

public class Notification
{
	public NotificationType type;

	public Notification(NotificationType type)
	{
		this.type = type;
	}
}

public class FloatNotification : Notification
{
	public float varFloat;

	public FloatNotification(NotificationType type, float varFloat) : base(type)
	{
		this.varFloat = varFloat;
	}
}

public class BoolNotification : Notification
{
	public bool varBool;

	public BoolNotification(NotificationType type, bool varBool) : base(type)
	{
		this.varBool = varBool;
	}
}

public class NotificationCenter
{
	public delegate void OnNotificationDelegate(Notification note);

	public static NotificationCenter defaultCenter = new NotificationCenter();

	private Dictionary<NotificationType, OnNotificationDelegate> listeners = new Dictionary<NotificationType, OnNotificationDelegate>();

	public void addListener(OnNotificationDelegate newListener, NotificationType type)
	{
		// For a type not yet seen, TryGetValue leaves current null and null + newListener is just
		// newListener, so the first add needs no special case; adding the same delegate twice
		// makes it run twice per post.
		listeners.TryGetValue(type, out OnNotificationDelegate current);
		listeners[type] = current + newListener;
	}

	public void removeListener(OnNotificationDelegate listener, NotificationType type)
	{
		listeners.TryGetValue(type, out OnNotificationDelegate current);
		// Subtraction removes the last occurrence of the listener; removing one never added leaves
		// the chain as it was, and removing the only one stores null, which postNotification
		// skips.
		listeners[type] = current - listener;
	}

	public void postNotification(Notification note)
	{
		listeners.TryGetValue(note.type, out OnNotificationDelegate current);
		// A type with no listeners posts nothing; a listener that throws stops the later ones and
		// the exception reaches the poster.
		if(current != null)
			current(note);
	}
}
