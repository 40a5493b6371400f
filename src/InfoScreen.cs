/*
 * Runs the inherited Init setup, then shows a fixed message that only five bullets are left.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoScreen : GUIItemsManager {

    public Text _InfiText;

	// Use this for initialization
	void Start () {
        Init();
	    _InfiText.text = "Only five Bullets Left";
	}
}
