/*
 * Slides two letterbox bars in from the top and bottom of the screen and back out again. A static
 * reference count lets nested show and hide calls share one mask, and a static singleton receives
 * the commands.
 */
using UnityEngine;

public class DHFilmMask : MonoBehaviour {
	private static DHFilmMask instance = null;
	private bool m_isMoving;
	private float m_movement;
	private float m_moveSpeed;		
	private float FILM_MASK_RELATIVE_HEIGHT = 0.08f;
	private float FILM_MASK_SHOW_TIME = 0.8f;
	private int m_direction;
	
	public UIAnchor maskUp;
	public UIAnchor maskDown;
	
	/// <summary>
	/// Number of showMask calls not yet matched by hideMask; only the first show starts the bars
	/// moving in, and only a drop to zero moves them out.
	/// </summary>
	private static int m_filmMaskRefCnt = 0;
	public static bool isShowing { get { return m_filmMaskRefCnt > 0; } }
	
	void Awake()
	{
		// A second instance destroys itself. Every instance starts with its bars closed and its
		// object inactive.
		if( instance != null ) 
		{
			Destroy( this.gameObject );
		}
		else
		{
			instance = this;
		}
		
		maskUp.relativeOffset = new Vector2( 0, 0 );
		maskDown.relativeOffset = new Vector2( 0, 0 );
		gameObject.SetActive( false );
	}
	void Start()
	{
		// With the defaults this is 0.08 / 0.8 = 0.1 relative screen height per second.
		m_moveSpeed = FILM_MASK_RELATIVE_HEIGHT / FILM_MASK_SHOW_TIME;
	}
	
	void Update()
	{
		if( m_isMoving == true )
		{
			// Direction 0 retracts the bars and deactivates the mask at zero; direction 1 extends
			// them until they are clamped at FILM_MASK_RELATIVE_HEIGHT.
			if( m_direction <= 0 )
			{
				m_movement -= m_moveSpeed * Time.deltaTime;
				if( m_movement < 0 )
				{
					m_movement = 0;
					m_isMoving = false;
					gameObject.SetActive( false );
				}
			}
			else
			{
				m_movement += m_moveSpeed * Time.deltaTime;
				if( m_movement > FILM_MASK_RELATIVE_HEIGHT )
				{
					m_movement = FILM_MASK_RELATIVE_HEIGHT;
					m_isMoving = false;
				}
			}
			maskUp.relativeOffset = new Vector2( 0, -m_movement );
			maskDown.relativeOffset = new Vector2( 0, m_movement );
		}
	}
	
	void OnDestroy()
	{
		if( instance == this )
			instance = null;
	}
	
	#region interface
	public static void showMask()
	{
		++m_filmMaskRefCnt;
		
		if( m_filmMaskRefCnt > 1 )
			return;
		
		if( instance != null )
		{
			Messenger.Broadcast< GameObject >( "DELEGATE_NAME_SKILL_BTN_CLICK", null );
			instance.m_isMoving = true;
			instance.m_direction = 1;
			instance.gameObject.SetActive( true );
		}
	}
	
	/// <summary>
	/// 隐藏镜头
	/// </summary>
	/// <param name="isMust">
	/// 强制隐藏
	/// </param>
	public static void hideMask( bool isMust = false )
	{
		--m_filmMaskRefCnt;

		// The count never goes below 0, and isMust clears it outright so outstanding show calls
		// are dropped.
		m_filmMaskRefCnt = (m_filmMaskRefCnt < 0 || isMust) ? 0 : m_filmMaskRefCnt;
		if( m_filmMaskRefCnt <= 0 && instance != null )
		{
			instance.m_isMoving = true;
			instance.m_direction = 0;
		}
	}
	
	void OnLevelWasLoaded( int level )
	{
		// After a scene load the bars are reset closed and the count is cleared.
		maskUp.relativeOffset = new Vector2( 0, 0 );
		maskDown.relativeOffset = new Vector2( 0, 0 );
		gameObject.SetActive( false );
		m_filmMaskRefCnt = 0;
	}
	#endregion
}
