/*
 * Shows a combo hit counter. AddHits raises the target total and makes the label and background
 * visible. Update then counts the shown number up toward that total, one step every 0.1 seconds.
 * Once a full second passes with no new hit, Update hides the panel and zeroes both counts. The
 * panel registers itself on the player object in Awake and unregisters in OnDestroy.
 */
using UnityEngine;

public class DHBattleHitPanel : MonoBehaviour {

	private const float m_showDuration = 1.0f;
	public DHUILabel m_hitNumberLabel;
	public UISprite m_bgSprite;
	private float m_elapsed;
	
	private int m_hits = 0;		
	private int m_hitNumber = 0; 
	private float m_intervalElapsed;
	private float m_interval = 0.1f;

	public int Hits { get { return m_hits; } }

	// Use this for initialization
	void Awake () {
		
		if (DHMain.playerFunction != null) {
			DHMain.playerFunction.HitPanel = this;
		}
		
		if (m_hitNumberLabel == null) {
			GameObject gobj = (GameObject)GameObject.Instantiate (Resources.Load ("Prefabs/ui/other/uilabel"));
			if (gobj != null) {					
				gobj.name = "hitNumber";
				gobj.transform.parent = transform;
				gobj.transform.localScale = Vector3.one;
				gobj.transform.localPosition = new Vector3 (30, -10, -20);
				m_hitNumberLabel = gobj.GetComponent<DHUILabel> ();
				m_hitNumberLabel.pivot = UIWidget.Pivot.Right;
				m_hitNumberLabel.enabled = false;
			}
		}
		
		if (m_bgSprite != null) {
			m_bgSprite.MakePixelPerfect();
			m_bgSprite.enabled = false;	
		}
	}
	
	public void AddHits(int val){
		if (val > 0) {
			if (m_hits == 0) {
				// On the first hit of a combo the interval timer starts full, so the next Update
				// advances the shown number at once instead of waiting 0.1 seconds.
				m_intervalElapsed = m_interval;
			}
			
			m_hits += val;						
			m_elapsed = 0;
			m_hitNumberLabel.text = m_hitNumber.ToString();
			m_hitNumberLabel.SetFont(DHScripts.DHFontType.eHitFontLarge);
			m_hitNumberLabel.enabled = true;
			m_bgSprite.enabled = true;	
		}
	}
	// Update is called once per frame
	void Update () {
		if (m_hitNumberLabel == null || !m_hitNumberLabel.enabled) {
			return;
		}
			
		m_elapsed += Time.deltaTime;		
		m_intervalElapsed += Time.deltaTime;
		if(m_elapsed > m_showDuration)
		{
			m_hitNumberLabel.enabled = false;	
			m_bgSprite.enabled = false;			
			m_hits = 0;
			m_hitNumber = 0;
			return;
		}
		 
		if (m_hitNumber < m_hits) {
			if (m_intervalElapsed > m_interval) {
				// The step shrinks as the gap closes and never exceeds it. With 25 hits and 0
				// shown it goes 3 to 3, then 3 to 6, and so on, ending in steps of 1, so large
				// combos catch up quickly without overshooting.
				int step = (m_hits-m_hitNumber)/10 + 1;
				m_hitNumber += step;
				m_hitNumberLabel.text = m_hitNumber.ToString();
				m_intervalElapsed = 0;
			}
		}
		else{
			m_hitNumberLabel.SetFont(DHScripts.DHFontType.eHitFontNormal);
		}
	}

	public void clearHitPanel(){
		m_hitNumberLabel.enabled = false;	
		m_bgSprite.enabled = false;	
		m_hits = 0;
		m_hitNumber = 0;
	}

	public int HitNumber { get { return m_hitNumber; }}
	
	void OnDestroy () {
		if (DHMain.playerFunction != null) {
			DHMain.playerFunction.HitPanel = null;
		}
	}
}
