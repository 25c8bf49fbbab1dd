/*
 * Relays trigger enter, exit and stay events from this collider to the matching delegate on the
 * owning DHCharacter. An event is dropped while the character or that delegate is null.
 */
using UnityEngine;

public class DHCharacterBeHitBox : DHColliderBox {

	// Use this for initialization
	private void	Start () {
		if (character == null)
		{
			// Takes the component from the direct parent only.
			character = transform.parent.GetComponent<DHCharacter>();
		}
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if (character != null && character.delegateBeHitBoxColliderEnter != null)
		{
			character.delegateBeHitBoxColliderEnter(other);
		}
	}
	
	private void OnTriggerExit(Collider other)
	{
		if (character != null && character.delegateBeHitBoxColliderExit != null)
		{
			character.delegateBeHitBoxColliderExit(other);
		}
	}
	
	private void OnTriggerStay(Collider other)
	{
		if (character != null && character.delegateBeHitBoxColliderStay != null)
		{
			character.delegateBeHitBoxColliderStay(other);
		}
	}
}
