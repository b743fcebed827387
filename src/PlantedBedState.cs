/// <summary>
/// Empty state object that Bed.Plant assigns to a bed.
/// </summary>
public class PlantedBedState : IBedState { }
