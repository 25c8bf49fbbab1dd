/*
 * MonoBehaviour whose Start and Update methods are both empty.
 */
using UnityEngine;

public class DHBagQuickPutonPanel : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
