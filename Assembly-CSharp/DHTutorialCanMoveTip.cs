/*
 * Shows a tip arrow over the movement joystick and removes it on the first joystick touch. Start
 * only reports the task step done. begin runs the base setup, finds the joystick and places the
 * tip.
 */
using UnityEngine;

public class DHTutorialCanMoveTip : DHTutorialBase
{
    public GameObject panelOfJoystick;
	private DHJoystick joystick;
    private void Start()
    {
        DHTaskManager.delegateCurrentStepDone();
    }

    public override void begin()
    {
        base.Start();
        joystick = FindObjectOfType(typeof(DHJoystick)) as DHJoystick;
        delegateDialogPanel();
    }

	

	/// <summary>
	/// Loading a new scene ends the tutorial, and the joystick callback is removed first.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		if (joystick != null)
		{
			joystick.delegateTouchEvent -= delegateJoystickEvent;
		}
		Destroy(this.gameObject);
	}

    private void delegateDialogPanel()
    {
        root.gameObject.SetActive(true);
        if (joystick == null)
        {
            joystick = FindObjectOfType(typeof(DHJoystick)) as DHJoystick;
        }

        GetArrowObjBy(m_TipsType[0], m_TipsKey[0], out panelOfJoystick);
        panelOfJoystick.transform.position = new Vector3(joystick.transform.position.x, joystick.transform.position.y, joystick.transform.position.z);
        // After the tip is placed at the joystick's world position, its local z is pushed back by
        // 200, for example from -100 to 100.
        panelOfJoystick.transform.localPosition = new Vector3(panelOfJoystick.transform.localPosition.x, panelOfJoystick.transform.localPosition.y, panelOfJoystick.transform.localPosition.z + 200);

        joystick.delegateTouchEvent += delegateJoystickEvent;
    }

    private void delegateJoystickEvent(Vector2 pPosition, DHJoystick.DHTouchEvent pEvent)
    {	
        // Any touch event type ends the tip. Unhooking before Destroy stops the joystick from
        // calling into this object again.
        joystick.delegateTouchEvent -= delegateJoystickEvent;

        panelOfJoystick.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }
}
