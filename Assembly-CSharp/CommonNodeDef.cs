/// <summary>
/// Values the stall search sends to the server (class pid and item part) and the stall's result
/// codes.
/// </summary>
public class CommonNodeDef
{
    public enum Common
    {
        emBagItemAttriPart_Weapon = 1,
        emBagItemAttriPart_Head = 2,
        emBagItemAttriPart_Body = 3,
        emBagItemAttriPart_Hand = 4,
        emBagItemAttriPart_Foot = 5,
        emBagItemAttriPart_Wing = 6,
        emBagItemAttriPart_HardWeapon = 7,
        emBagItemAttriPart_Necklace = 8,
        emPlayerWarrior = 11,
        emPlayerArcher = 12,
        emPlayerDefender = 13,
    }

    public enum E_SELECT_PLAYER_RESULT
    {
        eBagIsFull = 226,
        eLvUpCardBagIsFull = 1001,
    }
}
