namespace Cmd
{
    /// <summary>
    /// MissionInfo.type with no task type: 0, the value DHTaskManager.getTaskType gives when there is none.
    /// </summary>
    public enum TaskType
    {
        eTypeTaskNull = 0,
    }
}
