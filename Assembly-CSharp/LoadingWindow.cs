/*
 * Loading screen with a tip label and a slider. SetLoadingPercent takes a value from 0 to 100 and
 * writes it as a 0 to 1 fraction, so 45 becomes 0.45.
 */
using UnityEngine;


public class LoadingWindow : MonoBehaviour
{
    public UILabel m_tipLabel = null;
    public GameObject m_slider = null;

	// Use this for initialization
	void Start ()
    {    
	}
	
	// Update is called once per frame
	void Update ()
    {       
	}


    public void SetTipLabelText(string text)
    {
        m_tipLabel.text = text;
    }

    public void SetLoadingPercent(float percent)
    {
        // Looked up on every call. If the slider object has no UISlider, the percent is ignored.
        UISlider sliderCmp = m_slider.GetComponent<UISlider>();
        if (sliderCmp != null)
        {
            sliderCmp.sliderValue = percent / 100.0f;
        }
    }


}
