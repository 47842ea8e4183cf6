/// <summary>
/// What a ButtonGUIManagement button does when clicked.
/// </summary>
public enum enumButtonType
{
	Home,
	Pause,
	Resume,
	Restart,
}
