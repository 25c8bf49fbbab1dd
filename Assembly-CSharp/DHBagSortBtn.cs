/*
 * On click, sends a sort request for container target 1.
 */
using UnityEngine;

public class DHBagSortBtn : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		DHBagNetworkUtils.StorageBagSort(1);
	}
}
