/*
 * Shows a price as up to three rows (crystal, gold and stone) inside a grid. Each row stays hidden
 * until a setter or ShowContent turns it on. The int overloads only convert the number to text and
 * then call the string overloads.
 */
using UnityEngine;

public class DHPriceShow : MonoBehaviour {

	public UIGrid m_grid;
	public GameObject m_crystalPanel;
	public GameObject m_goldPanel;
	public GameObject m_stonePanel;
	public UILabel m_crystalLabel;
	public UILabel m_goldLabel;
	public UILabel m_stoneLabel;

	void Awake()
	{
		Clear();
	}

	/// <summary>
	/// Called from Awake, so all rows start hidden.
	/// </summary>
	public void Clear()
	{
		m_crystalPanel.SetActive(false);
		m_goldPanel.SetActive(false);
		m_stonePanel.SetActive(false);
	}

	/// <summary>
	/// 使用一种类型来显示一种类型
	/// </summary>
	/// <param name="num">Number.</param>
	/// <param name="type">Type.</param>
	public void ShowPriceWithType(int num, int type){
		// Types other than gold, crystal and stone are ignored, leaving the rows as they were.
		switch (type) {
		case (int)DHObjectItemType.GOLD:
			SetGold(num);
			break;
		case (int)DHObjectItemType.CRYSTAL:
			SetCrystal(num);
			break;
		case (int)DHObjectItemType.Stone:
			SetStone(num);
			break;
		default:
			break;
		}
	}

	public void SetCrystal(int num)
	{
		SetCrystal(num + "");
	}

	/// <summary>
	/// Unlike ShowContent, the single setters don't reposition the grid; RestPosition does that on
	/// demand.
	/// </summary>
	public void SetCrystal(string num)
	{
		m_crystalPanel.SetActive(true);
		m_crystalLabel.text = num;
	}

	public void HideCrystal()
	{
		m_crystalPanel.SetActive(false);
	}

	public void SetGold(int num)
	{
		SetGold(num + "");
	}

	public void SetGold(string num)
	{
		m_goldPanel.SetActive(true);
		m_goldLabel.text = num;
	}

	public void HideGold()
	{
		m_goldPanel.SetActive(false);
	}

	public void SetStone(int num)
	{
		SetStone(num + "");
	}

	public void SetStone(string num)
	{
		m_stonePanel.SetActive(true);
		m_stoneLabel.text = num;
	}

	public void HideStone()
	{
		m_stonePanel.SetActive(false);
	}


	public void ShowContent(int crystalNum,bool showCrystal,int goldNum,bool showGold,int stoneNum,bool showStone)
	{
		ShowContent(crystalNum + "", showCrystal,goldNum + "" ,showGold, stoneNum + "" , showStone);
	}

	public void ShowContent(string crystalNum,bool showCrystal,string goldNum,bool showGold, string stoneNum , bool showStone)
	{
		m_crystalPanel.SetActive(showCrystal);
		m_crystalLabel.text = crystalNum;
		
		m_goldPanel.SetActive(showGold);
		m_goldLabel.text = goldNum;
		
		m_stonePanel.SetActive(showStone);
		m_stoneLabel.text = stoneNum;
		
		// Setting repositionNow lets the grid lay out the visible rows on its next update, whereas
		// RestPosition lays them out immediately.
		m_grid.repositionNow = true;
	}

	public void RestPosition()
	{
		m_grid.Reposition();
	}
}
