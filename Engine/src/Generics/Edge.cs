/*
 * Holds a directed pair of endpoint values plus a replaceable payload. Only code in the same
 * assembly can create one, and the endpoints cannot change afterwards.
 */
namespace Engine.Generics;

using System;

public struct Edge<T, E> where T: IEquatable < T >
{
    private E data;
    private T start;
    private T end;

    public E Data
    {
        get { return data; }
        set { data = value; }
    }

    public T Start
    {
        get { return start; }
    }

    public T End
    {
        get { return end; }
    }

    public override bool Equals(object obj)
    {
        if( obj == null )
            return false;
        
        Edge<T, E> e = (Edge<T, E>) obj;
        return e.start.Equals(start) && e.end.Equals(end);
    }

    /// <summary>
    /// Equality ignores Data. The XOR hash gives an edge and its reverse the same hash, though
    /// Equals tells them apart.
    /// </summary>
    public override int GetHashCode()
    {
        return start.GetHashCode() ^ end.GetHashCode();
    }

    internal Edge(T start, T end, E data)
    {
        this.start = start;
        this.end = end;
        this.data = data;
    }
}
