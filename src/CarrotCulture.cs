/*
 * Empty crop type with a nested placeholder factory for the container.
 */
using Zenject;

public class CarrotCulture
{
    public class Factory : PlaceholderFactory<CarrotCulture> { }
}
