using UnityEngine;

/// <summary>
/// The tank monster; Monster sets its stats by type.
/// </summary>
public class TankMonster : Monster
{
}
