/*
 * Empty crop type with a nested placeholder factory for the container.
 */
using Zenject;

public class TomatoCulture
{
    public class Factory : PlaceholderFactory<TomatoCulture> { }
}
