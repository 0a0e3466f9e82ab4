using UnityEngine;

/// <summary>
/// The speed monster; Monster sets its stats by type.
/// </summary>
public class FastMonster : Monster
{
}
