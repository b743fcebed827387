/*
 * Empty crop type with a nested placeholder factory for the container.
 */
using Zenject;

public class GarnetCulture
{
    public class Factory : PlaceholderFactory<GarnetCulture> { }
}
