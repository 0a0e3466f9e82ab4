using UnityEngine;

/// <summary>
/// 이 코드가 SetActive를 설정해 주는 것이 아니라,
/// 보이지 않더라도 좌표만으로 계산되는 충돌을 탐지해서 움직인다. 따라서 근원적으로
/// 이 오브젝트가 동작하지 않게 하려면, SetActive를 설정해줘야 한다.
/// SetActive를 설정만하면 SetActive(true)가 설정되고 해당 게임오브젝트의 비활성화 활성화
/// 상태에 의해서 제어된다. 따라서 true / false는 큰 차이가 없다.
/// </summary>
public class TriggerCheckAndRespawn : MonoBehaviour {
	public string comparisonTag;
	public float respawnPosX;

	/// <summary>
	/// Moves the parent, not the collider, to respawnPosX, keeping its y.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if (other.CompareTag(comparisonTag)) {
			// Assumes every tagged collider has a parent transform.
			other.transform.parent.localPosition
			= new Vector2(respawnPosX, other.transform.parent.localPosition.y);
		}
	}


}
