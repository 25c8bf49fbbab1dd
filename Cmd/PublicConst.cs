namespace Cmd
{
    /// <summary>
    /// Codes the bag panel compares with msg.code, numbered as the other handler of the same reply
    /// compares them (DHAppManager, DHUIStoragePanel, DHActivityCtrl). INHERIT_SUCCESS follows
    /// DHAppManager (149); DHInheritWindow takes 344 for the same reply.
    /// </summary>
    public enum PublicConst
    {
        SAVLAGE_COMMON_ITEM = 142,
        INHERIT_SUCCESS = 149,
        REFINING_SUCCESS = 160,
        BAG_BLANK_NOT_ENOUGH = 222,
        COMMON_SUCCESS = 501,
        PACKAGE_NOT_ENOUGH = 850,
        // Icon id of the free build plan; not in the code base, so -1 matches no item.
        THE_BUILD_COST_FREE = -1,
    }
}
