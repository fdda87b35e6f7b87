using System.Collections;
using UnityEngine;

/// <summary>
/// Create a convinent struct to put in so that I can check the array of booleans easier
/// </summary>
public struct BBStack
{
    // The stack
    private bool[] m_bool;

    // The constructor
    public BBStack(int p_size)
    {
        // Store the elements as a whole
        m_bool = new bool[p_size];
    }

    // So we dont have to use m_boolUtil.GetBool()
    public bool this[int p_pos]
    {
        // This is now basically a getter, so instead of 
        // doing m_boolUtil.Bool[x], we can do m_boolUtil[x]
        get { return m_bool[p_pos]; }

        // This simulates setter, so replace the content at index
        // To use it, equal a value to the array thats been instantiated in the struct
        // For example, m_boolUtil[x] = true, sets the value to true at index x
        set { m_bool[p_pos] = value; }
    }
}

/// <summary>
/// This is an array Rect to make the
/// code easier to read
/// </summary>
public struct BBRect : IEnumerator, IEnumerable
{
    // Private memmbers
    private Rect[] m_bbRects;
    int position;

    // Constructor
    public BBRect(int p_size)
    {
        // Storing the elements
        m_bbRects = new Rect[p_size];
        // Starts before the first element so the first MoveNext lands on index 0.
        position = -1;
    }

    public Rect this[int p_pos]
    {
        get { return m_bbRects[p_pos]; }
        set { m_bbRects[p_pos] = value; }
    }

    public IEnumerator GetEnumerator()
    {
        // Returns a boxed copy, so each foreach moves its own position from this struct's current
        // value while sharing the same Rect array.
        return this;
    }

    public bool MoveNext()
    {
        position++;
        return (position < m_bbRects.Length);
    }

    public void Reset()
    {
        position = -1;
    }

    public object Current
    {
        // Reading before MoveNext, or after it returns false, indexes out of range and throws.
        get { return m_bbRects[position]; }
    }
}
