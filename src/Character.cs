using UnityEngine;
/// <summary>
/// MonoBehaviour나 ScriptableObject에 의해서 상속되지 않은 클래스는
/// 인스펙터 창에서 볼 수 없다.
/// </summary>
[System.Serializable]
public class Character {
	public string characterName;
	public Sprite sprite;
	public CharacterType type;
}
