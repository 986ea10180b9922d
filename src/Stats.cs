/*
 * On start, appends the integer stored under prefkey in PlayerPrefs to the text mesh, which reads
 * 0 if the key is missing.
 */
using UnityEngine;
using System.Timers;

public class Stats : MonoBehaviour {


	public string prefkey;
	public TextMesh texte;
		// Use this for initialization
	void Start () {
		texte.text = texte.text + " " + PlayerPrefs.GetInt(prefkey);

		}

}
