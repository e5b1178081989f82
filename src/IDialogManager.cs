/// <summary>
/// Supplies one line of dialog per request, such as a randomly chosen one.
/// </summary>
public interface IDialogManager
{
    string GetLine();
}
