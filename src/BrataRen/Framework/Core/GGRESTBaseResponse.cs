namespace BrataRen.Framework.Core
{
	/// <summary>
	/// Base of the REST payloads; status is "ok" or "error" (GGRESTConsts).
	/// </summary>
	public abstract class GGRESTBaseResponse
	{
		public string status;

		/// <summary>
		/// The string a payload is signed over with the shared secret.
		/// </summary>
		public abstract string CreateValidationString(string i_sharedS);
	}
}
