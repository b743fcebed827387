/*
 * Empty crop type with a nested placeholder factory for the container.
 */
using Zenject;

public class PotatoCulture
{
    public class Factory : PlaceholderFactory<PotatoCulture> { }
}
