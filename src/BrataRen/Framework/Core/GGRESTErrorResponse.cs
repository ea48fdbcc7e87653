namespace BrataRen.Framework.Core
{
	/// <summary>
	/// A failed REST call: code is one of GGRESTConsts' codes.
	/// </summary>
	public class GGRESTErrorResponse : GGRESTBaseResponse
	{
		public int code;
		public string message;

		public override string CreateValidationString(string i_sharedS)
		{
			return string.Empty;
		}
	}
}
