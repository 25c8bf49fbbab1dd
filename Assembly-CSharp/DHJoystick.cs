using UnityEngine;
using DHScripts;

/// <summary>
/// The on-screen joystick of a battle or town. A touch that goes down, moves and goes up (in
/// screen pixels) gives a direction from the joystick's centre; while it is held the player walks
/// that way, and on release the walk stops. In user mode the centre moves to where the touch went
/// down; otherwise it stays at the joystick's default place.
/// </summary>
public class DHJoystick : MonoBehaviour
{
    public enum DHTouchEvent
    {
        penDown,
        penMove,
        penUp,
    }

    public Callback<Vector2, DHTouchEvent> delegateTouchEvent;
    public float radius = 80f;
    public float deadZone = 10f;

    private static bool mStaUserMode = false;
    private Vector2 mDefaultPos;
    private Vector2 mCenter;
    private Vector2 mDirection = Vector2.zero;
    private bool mPressed;

    public static void setJoystickUserMode(bool userMode)
    {
        mStaUserMode = userMode;
    }

    public Vector2 Direction
    {
        get { return mDirection; }
    }

    public void Init()
    {
        Camera cam = Camera.main;
        mDefaultPos = (cam != null) ? (Vector2)cam.WorldToScreenPoint(transform.position) : new Vector2(radius * 2f, radius * 2f);
        mCenter = mDefaultPos;
        DHMain.m_joyStick = this;
    }

    public Vector2 DefaultPosition()
    {
        return mDefaultPos;
    }

    // A level loaded, a window opened or a talk began: the thumb goes back and the walk stops; the joystick stays in
    // play (DHUIRootSingleton shows and hides its panel).
    public void Refresh(bool visible)
    {
        Release();
    }

    // While the thumb is held off the centre, the player keeps walking that way.
    void Update()
    {
        if (mPressed && mDirection != Vector2.zero)
        {
            Walk();
        }
    }

    public void TouchMessageHandler(Vector2 pos, DHTouchEvent touchEvent)
    {
        switch (touchEvent)
        {
            case DHTouchEvent.penDown:
                mPressed = true;
                mCenter = mStaUserMode ? pos : mDefaultPos;
                Steer(pos);
                break;
            case DHTouchEvent.penMove:
                if (mPressed)
                {
                    Steer(pos);
                }
                break;
            case DHTouchEvent.penUp:
                Release();
                break;
        }
        if (delegateTouchEvent != null)
        {
            delegateTouchEvent(pos, touchEvent);
        }
    }

    private void Steer(Vector2 pos)
    {
        Vector2 delta = pos - mCenter;
        float length = Mathf.Sqrt(delta.x * delta.x + delta.y * delta.y);
        if (length < deadZone)
        {
            mDirection = Vector2.zero;
            return;
        }
        mDirection = new Vector2(delta.x / length, delta.y / length);
        Walk();
    }

    private void Walk()
    {
        DHPlayer player = DHMain.playerFunction;
        if (player != null)
        {
            // The player's own walk ends the task's navigation, as a tap on the floor does (DHSceneTouch), so that
            // another portal than the navigation's takes the player (DHPortal.playerEnter)
            player.IsTaskNavi = false;
            // One step ahead on the ground plane: screen x is world x, screen y is world z.
            Vector3 target = player.T_transform.position + new Vector3(mDirection.x, 0f, mDirection.y);
            player.moveToPosition(target, true, true);
        }
    }

    private void Release()
    {
        mPressed = false;
        mDirection = Vector2.zero;
        mCenter = mDefaultPos;
        if (DHMain.playerFunction != null)
        {
            DHMain.playerFunction.StopMoveByJoystick();
        }
    }
}
