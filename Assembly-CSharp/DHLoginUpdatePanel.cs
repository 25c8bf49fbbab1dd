/*
 * Shows a resource download's progress on a panel. SetInfo starts the download through a
 * DownloadMgr and records the total size. UpdateInfo then runs once a second while the panel is
 * enabled, reading DownloadMgr's static counters to fill the labels and slider. On finish it saves
 * the new resource version and calls mOnUpdateFinished; on error it calls mOnUpdateFailed. Both
 * stop the polling.
 */
using UnityEngine;

public class DHLoginUpdatePanel : MonoBehaviour 
{
	public delegate void OnUpdateFinished();
	
	public UILabel mTotalLabel;
	public UILabel mSpeedLabel;
	public UILabel mCurrPercentLabel;
	public UISlider mSlider;
	
	private DownloadMgr mDLoadMgr;
	private float mTotalLen = 0;
	public OnUpdateFinished mOnUpdateFinished = null;
	public OnUpdateFinished mOnUpdateFailed	= null;
	private long mLastAlreadyRecvedLen = 0;
	
	private void Start () 
	{		
	}
	
	private void OnEnable()
	{
		mDLoadMgr = new DownloadMgr();
		mLastAlreadyRecvedLen = 0;
		mTotalLen = 0;
		InvokeRepeating("UpdateInfo", 1f, 1f);
	}
	
	private void OnDisable()
	{
		mLastAlreadyRecvedLen = 0;
		mTotalLen = 0;
		// Sets the static quit flag shared with DownloadMgr when the panel is hidden.
		DownloadMgr.mStaForceToQuit = true;
		mDLoadMgr = null;
		CancelInvoke();
	}
	
	private void OnDestroy()
	{
		CancelInvoke();
		DownloadMgr.mStaForceToQuit = true;
	}
		
	public void SetInfo(string xmlData)
	{
		mLastAlreadyRecvedLen = 0;
		mTotalLen = 0;
		
		// mDLoadMgr exists only after OnEnable, so SetInfo must come after the panel is enabled.
		mDLoadMgr.Main(xmlData);		
		mTotalLen = (float)(DownloadMgr.mStaTotalBytes) / (1024f * 1024f);
		
		UpdateInfo();
	}
	
	private void UpdateInfo()
	{
		if (DownloadMgr.mStaStatus == DownloadMgr.State.E_DOWNLOAD_FINISHED)
		{
			DownloadFinished();
		}		
		else if (DownloadMgr.mStaStatus == DownloadMgr.State.E_DOWNLOAD_ERROR)
		{
			DownloadFailed();
		}
		else 
		{
			float alreadyRecvLen = 0;
			
			float percent = 0;
			// Seeding the baseline on the first tick makes the speed show 0 instead of everything
			// received so far.
			if (mLastAlreadyRecvedLen == 0) mLastAlreadyRecvedLen = DownloadMgr.mStaAlreadyRecvedLen;
			
			//change to MB
			alreadyRecvLen = (float)(DownloadMgr.mStaAlreadyRecvedLen) / (1024f * 1024f);
			mTotalLabel.text = string.Format("{0:#0.##}/{1:#0.##}MB", alreadyRecvLen, mTotalLen);
					
			//change to KB
			float deltaK = (DownloadMgr.mStaAlreadyRecvedLen - mLastAlreadyRecvedLen) / 1024f;
			
			// This is bytes per tick divided by 1024, which is KB/S because the interval is one
			// second, e.g. 512000 bytes gives 500KB/S.
			mSpeedLabel.text = string.Format("{0:#0.#}KB/S", deltaK);
			mLastAlreadyRecvedLen = DownloadMgr.mStaAlreadyRecvedLen;
			
			// With an unknown total of 0 this skips the division, so the slider stays put and the
			// label shows 0.
			if (DownloadMgr.mStaTotalBytes > 0)
			{
				percent = (float)DownloadMgr.mStaAlreadyRecvedLen / (float)(DownloadMgr.mStaTotalBytes*1.0f);
				mSlider.sliderValue = percent;
			}			
			mCurrPercentLabel.text = string.Format(Localization.GetValue("UPDATING_PERCENTAGE"),(int)(percent*100));
		}
		
	}
	
	private void DownloadFinished()
	{
		CancelInvoke("UpdateInfo");
		DHAppManager.mStaResourceVer = DownloadMgr.mCurrResVer;
		// Stored in PlayerPrefs under "ResourceVer" so the version survives a restart.
		PlayerPrefs.SetString("ResourceVer", DHAppManager.mStaResourceVer);
		if (mOnUpdateFinished != null)
		{
			mOnUpdateFinished();
		}
	}
	
	private void DownloadFailed()
	{
		CancelInvoke("UpdateInfo");
		
		if (mOnUpdateFailed != null)
		{
			mOnUpdateFailed();
		}
	}	
}
