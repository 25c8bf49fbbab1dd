/// <summary>
/// Body positions of the slots that are not equipment parts: the pet and the four runes (the same
/// numbers DHBagWindowCharPanel gives those slots).
/// </summary>
public class ResCommon
{
    public enum bodyPos
    {
        BODY_ID_PET = 20,
        BODY_ID_RUNE1 = 21,
        BODY_ID_RUNE2 = 22,
        BODY_ID_RUNE3 = 23,
        BODY_ID_RUNE4 = 24,
    }
}
