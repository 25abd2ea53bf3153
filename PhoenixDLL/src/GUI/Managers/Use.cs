namespace PhoenixDLL.GUI.Managers
{
	/// <summary>
	/// Action run by a manager window when OK is pressed. The PhoenixDLL windows test Add, Update
	/// and Delete; PhoenixCards sets ADD, MODIFICATION and DELETE: the same three values.
	/// </summary>
	public enum Use
	{
		Add,
		Update,
		Delete,
		ADD = Add,
		MODIFICATION = Update,
		DELETE = Delete
	}
}
