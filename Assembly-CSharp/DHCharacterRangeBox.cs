/*
 * DHColliderBox subtype whose Unity message handlers all have empty bodies.
 */
using UnityEngine;

public class DHCharacterRangeBox : DHColliderBox
{

	private void	Start ()
	{

	}
	
	private void	Update ()
	{

	}
	
	private void OnTriggerEnter(Collider other)
	{
	}
	
	private void OnTriggerExit(Collider other)
	{
	}
	
	private void OnTriggerStay(Collider other)
	{
	}
}
