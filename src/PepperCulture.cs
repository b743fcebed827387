/*
 * Empty crop type with a nested placeholder factory for the container.
 */
using Zenject;

public class PepperCulture
{
    public class Factory : PlaceholderFactory<PepperCulture> { }
}
