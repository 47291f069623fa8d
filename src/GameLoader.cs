/*
 * Creates the gameManager prefab here unless an object named GameManager(Clone) already exists, so
 * it is not created twice.
 */
using UnityEngine;

[System.Serializable]
public class GameLoader : MonoBehaviour
{
	public	Transform	gameManager;

	public GameLoader() {
	}

	public virtual void Awake() {
		if (GameObject.Find("GameManager(Clone)") == null) {
			Instantiate(gameManager, transform.position, transform.rotation);
		}
	}

	public virtual void Main() {
	}
}
