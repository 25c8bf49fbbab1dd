/*
 * Moves the object in a circle around its start position while a search runs, and reports when it
 * has finished. StartLookFor shows the object and starts the motion. From then on, Update moves it
 * each frame until StopImmediate ends it at once, StopLookFor ends it after more than duration
 * seconds in total, or netFaildTime passes and a failure prompt is shown. Owners poll IsShowOver.
 */
using UnityEngine;

public class MagnifierLookForEffect : MonoBehaviour
{
    public GameObject colliderObj;
    private bool isStopByOutSide = false;
    private bool isStopImmediate = false;
    public float duration = 2.0f;

    public float speed = 10.0f;
    public float Radius = 4.0f; 

    private float netFaildTime = 10;
  
    /// <summary>
    /// Mathf.Cos and Mathf.Sin read this value as radians.
    /// </summary>
    private float angle;  

    private bool start = false;

    private bool IsOver = false;

    private Vector3 cireclePoint;

    private float totaltime = 0;

    void Awake()
    {
        cireclePoint = this.transform.localPosition; 
    }

	void Start ()
    {
        angle = 0;
	}

    void OnDisable()
    {
        isStopImmediate = false;
        isStopByOutSide = false;
    }
	

	void Update ()
    {
        if (start)
        {
            if(isStopImmediate == true)
            {
                InitLookFor();
                IsOver = true;
                colliderObj.SetActive(false);
                return;
            }

            // With the default duration of 2, StopLookFor at 0.5 s keeps it circling until more
            // than 2 s have passed; then the whole object is hidden.
            if (totaltime > duration && isStopByOutSide == true)
            {
                
                InitLookFor();
                IsOver = true;
                SetHide(true);
                return;
            }

            // After a timeout IsOver stays false, so the owner's result button never appears.
            if (totaltime > netFaildTime)
            {
                InitLookFor();
                colliderObj.SetActive(false);
                DHNewPrompt.AddPrompt(Localization.GetValue("LORD_LAND_LOOK_FAILD"));
                return;

            }


            // With speed 10 at 60 fps, the angle grows by about 0.167 per frame.
            angle +=speed*Time.deltaTime;
            angle %= 360.0f;

            float x = cireclePoint.x + Mathf.Cos(angle) * Radius;
            float y = cireclePoint.y + Mathf.Sin(angle) * Radius;
            float z = cireclePoint.z;
            this.transform.localPosition = new Vector3(x, y, z);

            Debug.Log("mafnifier localposition angle = " + angle + "x = " + x + "y = " + y);

            totaltime += Time.deltaTime;
        }
	}

    public void SetHide(bool ishide)
    {
        colliderObj.SetActive(!ishide);
        gameObject.SetActive(!ishide);
    }

    public void StartLookFor()
    {
        isStopImmediate = false;
        isStopByOutSide = false;
        IsOver = false;
        SetHide(false);
        start = true;
    }

    public void StopLookFor()
    {
        isStopByOutSide = true;
    }

    public void StopImmediate()
    {
        isStopImmediate = true;
    }

    void InitLookFor()
    {
        this.transform.localPosition = cireclePoint;
        totaltime = 0;
        start = false;
    }

    //动画播放完成
    public bool IsShowOver()
    {
        return IsOver;
    }
}
