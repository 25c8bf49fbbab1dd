/*
 * Rotates the avatar of the linked DHCharInfoWindowController by 10 degrees around y on each drag
 * event, adding for left drags and subtracting for right drags, so another collider can turn the
 * window's model.
 */
using UnityEngine;

public class DHCharRotateObject : MonoBehaviour
{
    public DHCharInfoWindowController charCtr;

	void OnDrag(Vector2 delta)
	{
        if (charCtr.avatarController != null && charCtr.avatarController.getAvatar().gameObject != null )
		{
			if (delta.x < 0)
			{
                charCtr.avatarController.getAvatar().gameObject.transform.eulerAngles = new Vector3(0, charCtr.avatarController.getAvatar().gameObject.transform.eulerAngles.y + 10, 0);
			}
			else if (delta.x > 0)
			{
                charCtr.avatarController.getAvatar().gameObject.transform.eulerAngles = new Vector3(0, charCtr.avatarController.getAvatar().gameObject.transform.eulerAngles.y - 10, 0);
			}
		}
	}
}
