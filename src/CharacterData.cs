using UnityEngine;

/// <summary>
/// The characters by pref index, and the colours of their type labels.
/// </summary>
public class CharacterData : MonoBehaviour {

	public static CharacterData instance { get; set; }

	public Character[] infos;
	public Color normal;
	public Color unique;
	public Color legend;

	void Awake() {
		if (instance == null) {
			instance = GetComponent<CharacterData>();
		}
	}
}
