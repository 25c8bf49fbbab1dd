/*
 * Holds a snapshot of one character's combat stats for the attribute detail panel. One of two
 * SetInfo overloads fills it, and plain getters read it. The DHCharacter overload copies values as
 * the character reports them and marks the snapshot as the player. The CharacterShow plus
 * CombatAttr overload averages attack, scales several rates by a tenth, clamps negatives to zero
 * and marks it as not the player. Both overloads pick the HP ratio from the pid, and null input
 * leaves every field as it was.
 */
using Cmd;

public class DHPlayerAttrDetailInfo
{
    private long mCid;
    private int mPid;
    private string mName;
    private int mLv;
    private int mDamage;
    private int mDefend;
    private float mDodge;
    private long mMaxHp;
    private float mChc;
    private int mChd;
    private int mStrength;
    private int mDexterity;
    private int mIntelligence;
    private int mVitality;
    private int mMaxNormalComboAttack;
    private int mAddLifePercent;
    private int mLifeAfterEachKill;
    private int mAddExpPercent;
    private int mAddGoldPercent;
    private int mMagicFind;
    private int mAddMoveSpeed;
    private float mDoubleHitRate;

    private float mChcResistance;
    private float mChdResistance;
    private float mDoubleHitResistance;
    /// <summary>
    /// Stays true until the CharacterShow overload runs; the panel reads it to choose between the
    /// player and other-player level displays.
    /// </summary>
    private bool mIsPlayer = true;

    /// <summary>
    /// Multiplier the panel applies to vitality; 10 is both the starting value and the fallback for
    /// any pid outside the mapped pairs.
    /// </summary>
    private int mHpRatio = 10;

    public int GetLv()
    {
        return mLv;
    }
    public string GetName()
    {
        return mName;
    }
    public int GetDamage()
    {
        return mDamage;
    }
    public int GetDefend()
    {
        return mDefend;
    }
    public float GetDodge()
    {
        return mDodge;
    }
    public long GetHpMax()
    {
        return mMaxHp;
    }
    public float GetCHC()
    {
        return mChc;
    }
    public int GetCHD()
    {
        return mChd;
    }
    public int GetPid()
    {
        return mPid;
    }
    public int GetStrength()
    {
        return mStrength;
    }
    public int GetDexterity()
    {
        return mDexterity;
    }
    public int GetIntelligence()
    {
        return mIntelligence;
    }
    public int GetVitality()
    {
        return mVitality;
    }
    public int GetMaxNormalComboAttack()
    {
        return mMaxNormalComboAttack;
    }
    public int GetLifePercent()
    {
        return mAddLifePercent;
    }
    public int GetLifeAfterEachKill()
    {
        return mLifeAfterEachKill;
    }
    public int GetExpPercent()
    {
        return mAddExpPercent;
    }
    public int GetGoldPercent()
    {
        return mAddGoldPercent;
    }
    public int GetMagicFind()
    {
        return mMagicFind;
    }
    public int GetAddMoveSpeed()
    {
        return mAddMoveSpeed;
    }
    public long GetCid()
    {
        return mCid;
    }
    public bool IsPlayer()
    {
        return mIsPlayer;
    }
    public float GetDoubleHitRate()
    {
        return mDoubleHitRate;
    }
    public int GetHpRatio()
    {
        return mHpRatio;
    }
    public float GetChcResistance()
    {
        return mChcResistance;
    }
    public float GetChdResistance()
    {
        return mChdResistance;
    }
    public float GetDoubleHitResistance()
    {
        return mDoubleHitResistance;
    }

    /// <summary>
    /// Copies stats from a live character with no clamping or rescaling, except the two resistances
    /// scaled below; a null character leaves the snapshot untouched.
    /// </summary>
    public void SetInfo(DHCharacter character)
    {
        if (character != null)
        {
            mIsPlayer = true;
            mCid = character.GetCid();
            mPid = character.GetPid();
            mName = character.GetName();
            mLv = character.GetLv();
            mDamage = character.GetDamage();
            mDefend = character.GetDefend();
            mDodge = character.GetDodge();
            mMaxHp = character.HpMax;
            mChc = character.GetCHC();
            mChd = character.GetCHD();

            mStrength = character.GetStrength();
            mDexterity = character.GetDexterity();
            mIntelligence = character.GetIntelligence();
            mVitality = character.GetVitality();

            mMaxNormalComboAttack = character.MaxNormalAttack;
            mAddLifePercent = character.GetLifePercent();
            mLifeAfterEachKill = character.GetLifeAfterEachKill();
            mAddExpPercent = character.GetExpPercent();
            mAddGoldPercent = character.GetGoldPercent();
            mMagicFind = character.GetMagicFind();
            mAddMoveSpeed = character.GetAddMoveSpeed();
            mDoubleHitRate = character.GetDoubleHitRate();
            // Crit-chance and double-hit resistance are scaled by 0.1, so 150 becomes 15, while
            // crit-damage resistance is copied unchanged; the other overload scales them the same
            // way.
            mChcResistance = character.m_chcResistance * 0.1f;
            mChdResistance = character.m_chdResistance;
            mDoubleHitResistance = character.m_doubleHitResistance * 0.1f;

            // Pids 11/21, 12/22 and 13/23 each share one ratio taken from DHAppManager; any other
            // pid gets 10.
            switch (character.pid)
            {
                case 11:
                case 21:
                    mHpRatio = DHAppManager.GetWarriorHpRatio();
                    break;
                case 12:
                case 22:
                    mHpRatio = DHAppManager.GetAssassinHpRatio();
                    break;
                case 13:
                case 23:
                    mHpRatio = DHAppManager.GetWizardHpRatio();
                    break;
                default:
                    mHpRatio = 10;
                    break;
            }
        }
    }

    /// <summary>
    /// Builds the snapshot from a CharacterShow and its CombatAttr; both must be non-null or
    /// nothing changes.
    /// </summary>
    public void SetInfo(CharacterShow characterShow, CombatAttr combatAttr)
    {
        if (characterShow != null && combatAttr != null)
        {
            mIsPlayer = false;
            mCid = characterShow.cid;
            mPid = characterShow.pid;
            mName = characterShow.name;
            mLv = characterShow.p_lv;
            // The sum is cast to int before halving, so the division is integer: attackMax 15 and
            // attackMin 10 give 25 / 2 = 12.
            mDamage = (int)(combatAttr.attackMax + combatAttr.attackMin) / 2;
            mDefend = (int)combatAttr.ac;
            // Negative armor is stored as 0.
            if (mDefend < 0)
            {
                mDefend = 0;
            }
            // Dodge is stored as a tenth of the raw value, so 125 becomes 12.5; zero or a negative
            // value gives 0.
            if (combatAttr.dodge > 0)
            {
                mDodge = combatAttr.dodge / 10f;
            }
            else
            {
                mDodge = 0;
            }
            mMaxHp = (int)combatAttr.maxHp;
            // Same tenth scaling and zero clamp as dodge.
            if (combatAttr.chc > 0)
            {
                mChc = combatAttr.chc / 10f;
            }
            else
            {
                mChc = 0;
            }
            if (combatAttr.chd > 0)
            {
                mChd = (int)combatAttr.chd;
            }
            else
            {
                mChd = 0;
            }

            mStrength = (int)combatAttr.strength;
            mDexterity = (int)combatAttr.dexterity;
            mIntelligence = (int)combatAttr.intelligence;
            mVitality = (int)combatAttr.vitality;

            mMaxNormalComboAttack = characterShow.maxNormalAttack;
            // This check uses >= 0 while its neighbours use > 0; a zero input yields 0 either way.
            if (combatAttr.hpRate >= 0)
            {
                mAddLifePercent = (int)combatAttr.hpRate;
            }
            else
            {
                mAddLifePercent = 0;
            }
            if (combatAttr.bloodSuckRate > 0)
            {
                mLifeAfterEachKill = (int)combatAttr.bloodSuckRate;
            }
            else
            {
                mLifeAfterEachKill = 0;
            }
            // Gold, experience, magic find and move speed are truncated to int first and then
            // clamped at 0.
            mAddExpPercent = (int)combatAttr.expChangeRate;
            if (mAddExpPercent < 0)
            {
                mAddExpPercent = 0;
            }
            mAddGoldPercent = (int)combatAttr.goldChangeRate;
            if (mAddGoldPercent < 0)
            {
                mAddGoldPercent = 0;
            }
            mMagicFind = (int)combatAttr.mf;
            if (mMagicFind < 0)
            {
                mMagicFind = 0;
            }
            mAddMoveSpeed = (int)combatAttr.speedRate;
            if (mAddMoveSpeed < 0)
            {
                mAddMoveSpeed = 0;
            }
            // Scaled by a tenth before the clamp, so 35 becomes 3.5 and any negative becomes 0.
            mDoubleHitRate = combatAttr.doubleHitRate / 10f;
            if (mDoubleHitRate < 0)
            {
                mDoubleHitRate = 0;
            }

            // Same pid-to-HP-ratio mapping as the DHCharacter overload.
            switch (characterShow.pid)
            {
                case 11:
                case 21:
                    mHpRatio = DHAppManager.GetWarriorHpRatio();
                    break;
                case 12:
                case 22:
                    mHpRatio = DHAppManager.GetAssassinHpRatio();
                    break;
                case 13:
                case 23:
                    mHpRatio = DHAppManager.GetWizardHpRatio();
                    break;
                default:
                    mHpRatio = 10;
                    break;
            }

            mChcResistance = combatAttr.chcResistance * 0.1f;
            mChdResistance = combatAttr.chdResistance;
            mDoubleHitResistance = combatAttr.doubleHitResistance * 0.1f;
        }
    }
}
