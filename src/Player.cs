/// <summary>
/// The type of GameManager.player; nothing reads it yet.
/// </summary>
public class Player
{
}
