using UnityEngine;

public class Saver : MonoBehaviour {
}
