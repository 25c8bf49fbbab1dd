namespace Cmd
{
    /// <summary>
    /// BagItem.part values. Constants, because DHInlayEqSlotItem switches on the int part.
    /// Parts 1 to 8 follow DHMacro.DHEquipmentPartId; callers treat 2 to 5 alike (armour), so which
    /// of 4 and 5 trousers and shoes take is not fixed. No caller fixes FASHION and SOCKET: they take
    /// 9 and 10, from the retired 9-19.
    /// </summary>
    public static class EquipmentPart
    {
        public const int PART_WEAPON = 1;
        public const int PART_HAT = 2;
        public const int PART_COAT = 3;
        public const int PART_TROUSERS = 4;
        public const int PART_SHOES = 5;
        public const int PART_WING = 6;
        public const int PART_NECKLACE = 7;
        public const int PART_RING = 8;
        public const int FASHION = 9;
        public const int SOCKET = 10;
    }
}
