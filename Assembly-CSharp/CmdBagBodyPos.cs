/// <summary>
/// Body position (part) of a worn item, as the server sends it in BagItem.part.
/// </summary>
public enum CmdBagBodyPos
{
    ET_BODYPOS_WEAPON = 1,
    ET_BODYPOS_HEAD = 2,
    ET_BODYPOS_BODY = 3,
    ET_BODYPOS_HAND = 4,
    ET_BODYPOS_FOOT = 5,
    ET_BODYPOS_WING = 6,
    ET_BODYPOS_NECKLACE = 7,
    ET_BODYPOS_RING = 8,
    ET_BODYPOS_PET = 20,
}
