namespace DHScripts
{
    /// <summary>
    /// Part ids as ints, for DHCharacter.hasEquipment.
    /// </summary>
    public static class DH_EQUIP_TYPE
    {
        public const int kEquipFollower = (int)DH_EQUIPMENT_TYPE.kFollower;
    }
}
