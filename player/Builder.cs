/*
 * Builds scene objects in code the way the editor would lay them out. Make creates and parents an
 * object, and Box, UI, Button, Text and Toggle add colliders and UI parts on top of it. Fill then
 * sets a script's still-empty public fields to children found by name, or to new children made for
 * them. FindDeep is the name search that Fill and the screen builders share.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes objects as the engine's editor would: components added and inspector fields filled before
/// the scene wakes.
/// </summary>
static class Builder
{
	public static GameObject Make(string pName, Transform pParent, Vector3 pPosition, params Type[] pComponents)
	{
		var tGo = new GameObject(pName, pComponents);
		// Parenting with worldPositionStays false keeps the local values, so the position set next
		// is relative to pParent, or to the world when there is none.
		if (pParent != null) tGo.transform.SetParent(pParent, false);
		tGo.transform.localPosition = pPosition;
		return tGo;
	}

	public static GameObject Box(string pName, Transform pParent, Vector3 pPosition, Vector3 pSize, bool pbTrigger, params Type[] pComponents)
	{
		var tGo = Make(pName, pParent, pPosition, pComponents);
		var tBox = tGo.AddComponent<BoxCollider>();
		tBox.size = pSize;
		tBox.isTrigger = pbTrigger;
		return tGo;
	}

	public static GameObject UI(string pName, Transform pParent, params Type[] pComponents)
	{
		// RectTransform leads the list so the object is created with it in place of a plain
		// Transform.
		return Make(pName, pParent, Vector3.zero, new[] { typeof(RectTransform) }.Concat(pComponents).ToArray());
	}

	public static Button Button(string pName, Transform pParent)
	{
		return UI(pName, pParent, typeof(Image), typeof(Button), typeof(GUIItem)).GetComponent<Button>();
	}

	public static Text Text(string pName, Transform pParent, string pText = "")
	{
		var tText = UI(pName, pParent, typeof(Text)).GetComponent<Text>();
		tText.text = pText;
		return tText;
	}

	public static Sprite Sprite(string pName) { return new Sprite { name = pName }; }

	public static GUIToggleButton Toggle(string pName, Transform pParent, string pFirst, string pSecond)
	{
		var tToggle = Button(pName, pParent).gameObject.AddComponent<GUIToggleButton>();
		// Index 0 and 1 are the toggle's two states, each a sprite that carries only the given
		// name.
		tToggle._StateSprites = new[] { Sprite(pFirst), Sprite(pSecond) };
		return tToggle;
	}

	/// <summary>
	/// Fills a script's empty inspector fields: with the child of the field's name ("_NextButton"
	/// finds "Next"), else with a new child made for it.
	/// </summary>
	public static void Fill(Component pScript, Transform pUnder)
	{
		foreach (var f in pScript.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.DeclaringType.Assembly == typeof(GameObject).Assembly || !(f.GetValue(pScript) is null)) continue;
			// Leading underscores are dropped, and when no child has that name a trailing "Button"
			// is dropped too: "_NextButton" looks for "NextButton", then "Next".
			string tName = f.Name.TrimStart('_');
			Transform tFound = FindDeep(pUnder, tName) ?? (tName.EndsWith("Button") ? FindDeep(pUnder, tName.Substring(0, tName.Length - 6)) : null);
			Type t = f.FieldType;
			// GameObject, Transform, Text and Image fields get a new child when nothing matches.
			// Any other component field is set only from a match and otherwise stays null, as does
			// a Text or Image field whose match lacks that component.
			if (t == typeof(GameObject)) f.SetValue(pScript, tFound != null ? tFound.gameObject : UI(tName, pUnder));
			else if (typeof(Transform).IsAssignableFrom(t)) f.SetValue(pScript, tFound != null ? tFound : UI(tName, pUnder).transform);
			else if (t == typeof(Text)) f.SetValue(pScript, tFound != null ? tFound.GetComponent<Text>() : Text(tName, pUnder));
			else if (t == typeof(Image)) f.SetValue(pScript, tFound != null ? tFound.GetComponent<Image>() : UI(tName, pUnder, typeof(Image)).GetComponent<Image>());
			else if (typeof(Component).IsAssignableFrom(t) && tFound != null) f.SetValue(pScript, tFound.GetComponent(t));
		}
	}

	public static Transform FindDeep(Transform pRoot, string pName)
	{
		// Searches depth-first in child order, so the first match in that order wins. pRoot itself
		// is never tested, and no match gives null.
		foreach (Transform tChild in pRoot)
		{
			if (tChild.name == pName) return tChild;
			var tFound = FindDeep(tChild, pName);
			if (tFound != null) return tFound;
		}
		return null;
	}
}
