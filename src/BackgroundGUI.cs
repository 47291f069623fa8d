/*
 * Keeps its GameObject alive across scene loads; nothing else runs.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundGUI : MonoBehaviour
{
	public BackgroundGUI() {
	}

	public virtual void Awake() {
		DontDestroyOnLoad(gameObject);
	}

	public virtual void Update() {
	}

	public virtual void Main() {
	}
}
