// Replacement for the EZObjectPools plug-in: a pool hands out the next inactive object of its list,
// placed, turned and activated. The scene fills ObjectList, as the real pool does from its template.
// Own code, written from its callers.
using System.Collections.Generic;
using UnityEngine;

namespace EZObjectPools
{
	public class EZObjectPool : MonoBehaviour
	{
		public List<GameObject> ObjectList = new List<GameObject>();

		/// False, with a null object, when every object is in use.
		public bool TryGetNextObject(Vector3 pos, Quaternion rot, out GameObject obj)
		{
			foreach (GameObject candidate in ObjectList)
			{
				if (candidate != null && !candidate.activeSelf)
				{
					candidate.transform.position = pos;
					candidate.transform.rotation = rot;
					candidate.SetActive(true);
					obj = candidate;
					return true;
				}
			}
			obj = null;
			return false;
		}
	}
}
