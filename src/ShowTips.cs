/*
 * At start, shows one randomly chosen tip from the array, under a "Tip!" heading.
 */
using UnityEngine;

public class ShowTips : MonoBehaviour {

	public string[] tips;
	public TextDisplay display;
	// Use this for initialization
	void Start () {
		string str = tips[Random.Range(0, tips.Length)];
		display.SetText("Tip!\n" + str);
	}

}
