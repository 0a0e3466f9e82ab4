/*
 * Gives this object the current character's sprite. Every checkInterval seconds it casts a ray
 * down onto the Collision layer from just below the tracked transform. It then places the shadow
 * at the hit height, keeping the tracked x.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 캐릭터의 그림자 만들어줌.
/// </summary>
public class ShadowMaker : MonoBehaviour {

	public float checkInterval = 0.05f;

	public Transform thisTrans;
	public Transform shadowTrans;

	LayerMask layerMask;

	void Start() {
		layerMask = LayerMask.GetMask(new string[]{ "Collision"});

		StartCoroutine("setShadowPosition");

		Sprite sprite = CharacterData.instance.infos[
			PrefManager.instance.getIntValue("currentCharacter")
		].sprite;
		this.GetComponent<SpriteRenderer>().sprite = sprite;
	}

	IEnumerator setShadowPosition() {
		WaitForSeconds wait = new WaitForSeconds(checkInterval);
		while (true) {
			Vector2 origin = new Vector2(thisTrans.position.x, thisTrans.position.y - 2.4f);
			RaycastHit2D hit = Physics2D.Raycast(origin, Vector2.down, 200, layerMask);
			shadowTrans.position = new Vector2(thisTrans.position.x, hit.point.y + 2.3f);
			yield return wait;
		}
	}
}
