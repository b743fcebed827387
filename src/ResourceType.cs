/// <summary>
/// Resource kinds the player can hold; BioTrash is the only one.
/// </summary>
public enum ResourceType
{
    BioTrash
}
