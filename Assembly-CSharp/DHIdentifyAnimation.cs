using UnityEngine;

/// <summary>
/// Removes its own game object once the sprite animation on it stops playing.
/// </summary>
public class DHIdentifyAnimation : MonoBehaviour
{
	private UISpriteAnimation animation;
	// Use this for initialization
	void Start ()
	{
		animation = gameObject.GetComponent<UISpriteAnimation>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Without a UISpriteAnimation the object is never destroyed.
		if(animation != null && !animation.isPlaying)
		{
			Destroy(gameObject);
		}
	}
}
