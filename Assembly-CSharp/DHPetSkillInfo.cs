/*
 * Holds one pet skill's id, cooldown, duration and value.
 */
using UnityEngine;
public class DHPetSkillInfo {
	public int mId;
	public int mCd;
	public int mDuration;
	public int mValue;
}
