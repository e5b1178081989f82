/// <summary>
/// Lets Game open an NPC's dialog after a nearby click.
/// </summary>
public interface INpc
{
    void ShowDialog();
}
