namespace DHScripts
{
    /// <summary>
    /// A scene the player is in, goes to or came from: the scene id and the map it uses.
    /// </summary>
    public struct SimpleSceneInfo
    {
        public int sceneId;
        public int mapId;
    }
}
