/*
 * Counts the player's mutagens. Use takes one away only while the count is positive and reports
 * the count that remains.
 */
using System;

public class PlayerMutagens
{
    private int _count;

    public event Action Added;
    public event Action<int> Used;
    
    public int Count => _count;

    public void Add()
    {
        _count++;
        Added?.Invoke();
    }

    public bool Use()
    {
        if(_count <= 0)
            return false;
        
        _count--;
        Used?.Invoke(_count);
        return true;
    }
}
