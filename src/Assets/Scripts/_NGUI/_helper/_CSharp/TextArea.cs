/*
 * Turns TextInput into a multi-line area by anchoring the background and label top-left after the
 * base build.
 */
using UnityEngine;

public class TextArea : TextInput {

	protected override void createChildren ()
	{
		base.createChildren ();
		bg.pivot = UIWidget.Pivot.TopLeft;
		label.pivot = UIWidget.Pivot.TopLeft;
		label.transform.localPosition = new Vector3 (padding, -8f, 0);
		label.multiLine = true;
		label.supportEncoding = false;
			
	}

}
