using System.Collections.Generic;
using System.Collections;
using UnityEngine;
public class RemoveExplision : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine(Dispose());
	}
	// function to wait specific time before remove
	private IEnumerator Dispose()
	{
		yield return new WaitForSeconds(1.5f);
		Destroy(gameObject);
	}
}
