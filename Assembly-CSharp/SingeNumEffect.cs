/*
 * Animates a UILabel as a rolling number. After a delay of some frames, the label jumps up by
 * YUpOffset and grows by AllScale, then steps back toward its starting position and scale while
 * showing random digits. StartFlip saves the starting transform and text through Init and arms the
 * effect; Update runs it only while start and IsFlip are both set. When the frame budget is used
 * up, or the object is disabled, the saved position, scale and text are put back and
 * GetEffectCompelete turns true.
 */
using UnityEngine;

public class SingeNumEffect : MonoBehaviour {

    Vector3 PositionKeep = new Vector3();
    Vector3 PostionToUp = new Vector3();

    Vector3 ScalKeep = new Vector3();
    Vector3 ScalToBig = new Vector3();

    /// <summary>
    /// Number of frames the move lasts; FrameTotal counts the delay frames first and then the move
    /// frames, against delayShow plus this value.
    /// </summary>
    private int CompelteFrameCount = 0;
    private int FrameTotal = 0;
    private int delayShow = 0;

    /// <summary>
    /// Per-instance step counter; starting an effect resets only this label's progress.
    /// </summary>
    int movecount = 0;

    public float YUpOffset = 20;
	public float AllScale = 10;

    private float MoveOffset = 0;
    private float ScalOffset = 0;

    private bool start = false;
    private bool IsFlip = false;

    private string Singetext = string.Empty;
    private UILabel LabelCs = null;

    private bool EffectIsCompelete = false;

    

    // Use this for initialization
    void Start()
    {
       
    }


    /// <summary>
    /// Disabling the object mid-effect snaps the label to its final state, so a hidden label never
    /// keeps a random digit or a shifted transform.
    /// </summary>
    void OnDisable()
    {
        if (start == false)
            return;

        gameObject.transform.localPosition = PositionKeep;
        gameObject.transform.localScale = ScalKeep;
        
        LabelCs.text = Singetext;
        EffectIsCompelete = true;
    }


    void OnEnable()
    {
        
    }

    void Awake()
    {
        LabelCs = this.gameObject.GetComponent<UILabel>();
        clearData();
    }

    void Destory()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (start == false)
            return;

        if (IsFlip == false)
            return;

        if (EffectIsCompelete == true)
            return;


        // Delay phase: with a delay of 3, the first three Updates only count frames.
        if (FrameTotal < delayShow)
        {
            FrameTotal++;
            return;
        }

        // The test is strictly greater, so EffectShow runs CompelteFrameCount plus one times
        // before the restore; for example 11 times for 10 move frames with a delay of 3.
        if (FrameTotal > (CompelteFrameCount + delayShow))
        {

            gameObject.transform.localPosition = PositionKeep;
            gameObject.transform.localScale = ScalKeep;
            LabelCs.text = Singetext;
            EffectIsCompelete = true;
            return;
        }

        FrameTotal++;

        EffectShow();
    }

    public bool GetEffectCompelete
    {
        get { return EffectIsCompelete; }
    }


    /// <summary>
    /// Resets progress and the saved text but not IsFlip, EffectIsCompelete or the saved
    /// transforms; StartFlip must be called for the effect to run again.
    /// </summary>
    public void clearData()
    {
        start = false;
        CompelteFrameCount = 0;
        delayShow = 0;
        FrameTotal = 0;
        Singetext = string.Empty;
    }

    /// <summary>
    /// Call once the label text is final, because Init copies the current text and transform as the
    /// values restored at the end.
    /// </summary>
    public void StartFlip(int completecount,int delay,bool isflip)
    {
        CompelteFrameCount = completecount;
        delayShow = delay;
        start = true;
        EffectIsCompelete = false;
        IsFlip = isflip;
        Init();
    }

    /// <summary>
    /// Passing false pauses a started effect and true resumes it, without losing its frame count.
    /// </summary>
    public void SetFlip(bool isflip)
    {
        IsFlip = isflip;
    }


    private void Init()
    {
        if (CompelteFrameCount != 0)
        {
            // Per-frame step: YUpOffset 20 over 10 frames moves the label 2 units each frame.
            MoveOffset = YUpOffset / (float)CompelteFrameCount;
        }


        if (AllScale != 0)
        {
            ScalOffset = AllScale / CompelteFrameCount;
        }


        movecount = 0;
        PositionKeep.x = gameObject.transform.localPosition.x;
        PositionKeep.y = gameObject.transform.localPosition.y;
        PositionKeep.z = gameObject.transform.localPosition.z;


        ScalKeep.x = gameObject.transform.localScale.x;
        ScalKeep.y = gameObject.transform.localScale.y;
        ScalKeep.z = gameObject.transform.localScale.z;


        // Only x and y grow; ScalToBig.z stays 0, and EffectShow writes z as 1 instead.
        ScalToBig.x = gameObject.transform.localScale.x + AllScale;
        ScalToBig.y = gameObject.transform.localScale.y + AllScale;

        PostionToUp.x = gameObject.transform.localPosition.x;
        PostionToUp.y = gameObject.transform.localPosition.y + YUpOffset;
        PostionToUp.z = gameObject.transform.localPosition.z;

        Singetext = LabelCs.text;

    }

    /// <summary>
    /// Each frame rebuilds position and scale from the raised, enlarged start minus movecount
    /// steps, so no error builds up; with YUpOffset 20 over 10 frames, after 4 steps the label is
    /// 12 units above its start.
    /// </summary>
    private void EffectShow()
    {
        Vector3 v3Pos = PostionToUp;
        Vector3 v3Scal = ScalToBig;
      
        
        int num = UnityEngine.Random.Range(0, 9);

        movecount++;

        v3Pos.y = v3Pos.y - (MoveOffset * movecount);

        v3Scal.x = v3Scal.x - movecount * ScalOffset;
        v3Scal.y = v3Scal.y - movecount * ScalOffset;

        // Position is applied only while the computed y is positive, and scale only while it is
        // still above the original, so the steps never shrink the label below its saved size.
        if (v3Pos.y > 0)
        {
            gameObject.transform.localPosition = new Vector3(PositionKeep.x, v3Pos.y, PositionKeep.z);
        }

        if (v3Scal.x > ScalKeep.x)
        {
            gameObject.transform.localScale = new Vector3(v3Scal.x, v3Scal.y, 1);
        }


        // Shows a random digit from 0 to 8, since integer Random.Range excludes 9, until the final
        // restore puts back the saved text.
        LabelCs.text = num.ToString();

        
    }

}
