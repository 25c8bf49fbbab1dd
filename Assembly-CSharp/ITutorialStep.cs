/// <summary>
/// One step of a tutorial: the manager runs it every frame, moves it on with next, and ends it
/// with exit; reset puts it back to its start.
/// </summary>
public interface ITutorialStep
{
    void running();

    void next();

    void exit();

    void reset();
}
