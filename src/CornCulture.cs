/*
 * Empty crop type with a nested placeholder factory for the container.
 */
using Zenject;

public class CornCulture
{
    public class Factory : PlaceholderFactory<CornCulture> { }
}
