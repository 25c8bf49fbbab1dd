namespace GNET
{
    /// <summary>
    /// Container ids compared with a slot's storage type (DHUIItemSlot.SlotType as int): the
    /// inventory is the bag. Money types are price types.
    /// </summary>
    public class Global
    {
        public enum CONTAINERID
        {
            eCONTAINERID_INVENTORY = 1,
        }

        // Price types as DHBagUtils.OpenGoldNotEnoughTip reads them.
        public enum MONEY_TYPE
        {
            eCrystal = 1,
            eStone = 2,
        }
    }
}
