/*
 * Immutable key naming an object either by owner and member name or by a path string, with IsEmpty
 * reporting when neither form is usable.
 */
using System;


internal sealed class ObjectKey
{
    private readonly object owner;
    private readonly string name;
    private readonly string path;
    public ObjectKey(object owner, string name)
        : this(owner, name, null)
    {
    }

    public ObjectKey(string path)
        : this(null, null, path)
    {
    }

    public ObjectKey(object owner, string name, string path)
    {
        this.owner = owner;
        this.name = name;
        this.path = path;
    }

    public object Owner
    {
        get
        {
            return this.owner;
        }
    }

    public string Name
    {
        get
        {
            return this.name;
        }
    }

    public string Path
    {
        get
        {
            return this.path;
        }
    }

    /// <summary>
    /// Empty only when the owner form fails (null owner, or null or blank name) and the path is
    /// null or empty. Example: a key built from path a is not empty; an owner with a blank name and
    /// no path is.
    /// </summary>
    public bool IsEmpty()
    {
        return (((this.Owner == null) || (this.Name == null) || (this.Name.Trim() == string.Empty)) && ((this.Path == null) || (this.Path == string.Empty)));
    }
}
