using UnityEngine;
using EZObjectPools;
/// <summary>
/// 씬전환을 하면 파괴됨
/// 게임장면에 잔재영향을 끼치는 UI를 표시하거나 ParticleSystem.Play()하지 않게
/// 주의할
/// </summary>
public class Texter : MonoBehaviour {

	/// <summary>
	/// Keeps the first Texter as instance; later copies do not replace it.
	/// </summary>
	public static Texter instance { get; set;}
	public EZObjectPool textPool;

	void Awake() {
		if (null == instance) {
			instance = this.GetComponent<Texter>();
		}
	}

	/// <summary>
	/// Pooled labels reset to unit scale since reparenting under UI can alter it.
	/// </summary>
	public void gen(string label) {
		GameObject temp;
		// An exhausted pool leaves temp null and the next line throws.
		textPool.TryGetNextObject(Vector3.zero, Quaternion.identity, out temp);
		temp.transform.localScale = Vector3.one;
		temp.GetComponent<UILabel>().text = label;
	}
}
