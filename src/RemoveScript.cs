/*
 * Destroys its own GameObject whenever Dispose is called.
 */
using UnityEngine;

public class RemoveScript : MonoBehaviour {
	public void Dispose(){
		Destroy(gameObject);
	}
}
