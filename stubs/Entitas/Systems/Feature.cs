// Stand-in for Entitas: Feature, a named Systems that the game derives its system groups from.
public class Feature : Entitas.Systems
{
    readonly string _name;

    public Feature()
        : this(null)
    {
    }

    public Feature(string name)
    {
        _name = name ?? GetType().Name;
    }

    public override string ToString() => _name;
}
