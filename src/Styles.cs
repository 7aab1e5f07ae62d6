/// <summary>
/// Two enums: a gun's firing mode and a menu's layout direction.
/// </summary>
public enum GunStyles
{
	nonautomatic,
	automatic
}

public enum MenuStyle
{
	horizontal,
	vertical
}
