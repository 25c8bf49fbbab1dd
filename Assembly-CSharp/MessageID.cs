/// <summary>
/// Server result codes of the hall (improve, store) as the improvement window compares them.
/// </summary>
public class MessageID
{
    public enum MLC_HALL_LC_MSG_ERR_SERVER_ERROR
    {
        ERR_HALL_IMPROVE_EQUIPMENT_OK = 1031,
        ERR_HALL_IMPROVE_EQUIPMENT_MAX_LV = 1032,
        ERR_STORE_CANT_FIND_ITEM = 1033,
    }
}
