namespace PhoenixMoney.GUI
{
	/// <summary>
	/// La liste que montre fr_HistoryNonCameMeeting: les rendez-vous non prestés ou non payés.
	/// </summary>
	public enum FrameUse
	{
		UNCAME,
		UNPAYED
	}
}
