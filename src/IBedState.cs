/// <summary>
/// Marker interface for the state a Bed holds.
/// </summary>
public interface IBedState { }
