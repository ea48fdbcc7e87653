namespace BrataRen.Framework.BriraRio.SDK
{
	public enum Mode
	{
		/// <summary>
		/// Analytics-only mode, separate from the app-wide GGMode enum.
		/// </summary>
		DEBUG,
		PROD
	}
}
