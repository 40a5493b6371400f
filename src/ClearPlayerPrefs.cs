/*
 * Inspector toggle that deletes all PlayerPrefs once, even in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ClearPlayerPrefs : MonoBehaviour {
	public bool _Clear;

	void Update() {
		if (_Clear) {
			_Clear = false;
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();	
		}
	}
}
