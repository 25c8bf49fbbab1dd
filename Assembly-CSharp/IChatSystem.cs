/// <summary>
/// A system message in the chat list that asks the player something (a friend, trade or guild
/// request): open shows the sender, confim and cancle answer it.
/// </summary>
public interface IChatSystem
{
    void open();

    void confim();

    void cancle();
}
