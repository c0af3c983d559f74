using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the same string into both Text components, keeping them in step.
/// </summary>
public class TextDisplay : MonoBehaviour {
	public Text textA;
	public Text textB;

	public void SetText(string text) {
		textA.text = text;
		textB.text = text;
	}
}
