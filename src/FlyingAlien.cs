/*
 * Alien subclass that reports its type and offers a prefab factory.
 */
using Zenject;

public class FlyingAlien : AlienBase
{
    public override AlienType Type => AlienType.Flying;

    public class Factory : PlaceholderFactory<FlyingAlien> { }
}
