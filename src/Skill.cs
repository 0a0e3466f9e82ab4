using UnityEngine;

/// <summary>
/// The skill of the sword with swordIndex, shown for duration seconds when that sword attacks.
/// </summary>
public class Skill : MonoBehaviour
{
	public int swordIndex;
	public float duration;
}
