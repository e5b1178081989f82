/// <summary>
/// Displays a text to the player, as Dialog does with a timed message.
/// </summary>
public interface IDialog
{
    void Show(string text);
}
