/*
 * Events for consent status changes and the consent dialog lifecycle.
 */
namespace BrataRen.Framework.Services.Advertising
{
	public enum GDPREvent {
		ConsentStatusChanged,
		ConsentDialogLoaded,
		ConsentDialogFailed,
		ConsentDialogShown
	}
}
