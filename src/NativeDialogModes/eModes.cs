/*
 * Defines two modes: webview dialog and fast-app-switch share dialog.
 */
using UnityEngine;
using Facebook;
namespace NativeDialogModes
{
	public enum eModes{
		WEBVIEW_DIALOG_MODE,
		FAST_APP_SWITCH_SHARE_DIALOG

	};
}
