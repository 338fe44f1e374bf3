// Stand-in for the mobile native-dialog plug-in (the phone's yes/no dialog): prints the question
// and stays open until the host answers it.
using System;
using UnityEngine;

public enum MNDialogResult { YES, NO }

public class MobileNativeDialog
{
	static MobileNativeDialog open;

	public event Action<MNDialogResult> OnComplete;

	public MobileNativeDialog(string title, string message)
	{
		Debug.Log("[Dialog] " + title + ": " + message + " (yes/no)");
		open = this;
	}

	/// <summary>The host's answer to the open dialog; false when none is open.</summary>
	public static bool Answer(MNDialogResult result)
	{
		MobileNativeDialog dialog = open;
		if (dialog == null) return false;
		open = null;
		Debug.Log("[Dialog] answered " + result);
		if (dialog.OnComplete != null) dialog.OnComplete(result);
		return true;
	}
}
