/// <summary>
/// Tells the two alien kinds apart, as each alien reports through Type.
/// </summary>
public enum AlienType
{
    Fleeing,
    Flying
}
