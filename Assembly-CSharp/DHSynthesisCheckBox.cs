/*
 * Checkbox tied to one synthesis panel kind (mType); toggling it asks DHSynthesisWindow to show or
 * hide that panel, and a static lookup finds the live checkbox for a kind.
 */
using UnityEngine;

public class DHSynthesisCheckBox : MonoBehaviour 
{
	public enum Type
	{
		E_TYPE_NONE = 0,
		E_TYPE_EQ,
		E_TYPE_GEM,
		E_TYPE_MAX,
	}

	public Type mType;

	void Start () 
	{
		// Gives the checkbox's button the "click1" sound.
		DHUtils.SetButtonSoundName( gameObject,"click1");
	}

	void OnActivate( bool active )
	{
		DHSynthesisWindow.ActivePanel( mType,active );
	}

	public static DHSynthesisCheckBox FindByType( Type pType )
	{
		// Scans every loaded instance and returns the first whose mType equals pType; returns null
		// when none match.
		DHSynthesisCheckBox[] pCSArray = FindObjectsOfType( typeof(DHSynthesisCheckBox) ) as DHSynthesisCheckBox[];
		if( pCSArray == null )
		{
			return null;
		}

		for( int i = 0; i < pCSArray.Length; i ++ )
		{
			if( pCSArray[i].mType == pType )
			{
				return pCSArray[i];
			}
		}

		return null;
	}
}
