namespace WelmeBex.Utilities.TripManagement;

/// <summary>
/// A label the user gives a trip. Every tag made is known by its name.
/// </summary>
public class TripTag : IEquatable<TripTag>
{
    private static readonly Dictionary<string, TripTag> tags = [];

    private static readonly WelmeBex.Core.Graphics.Color[] palette = new WelmeBex.AppCore.Maps.ColorMap(false).Colors;

    public static readonly TripTag None = Get("None");

    static TripTag()
    {
        Get("Business");
        Get("Personal");
        Get("Commute");
    }

    protected TripTag(string name)
    {
        Name = name;
        Color = palette[tags.Count % palette.Length];
    }

    public string Name { get; }

    /// <summary>
    /// The colour the tag is shown in: the tags take the map palette's colours in the order they are made.
    /// </summary>
    public WelmeBex.Core.Graphics.Color Color { get; }

    /// <summary>
    /// The known tags by name.
    /// </summary>
    public static IReadOnlyDictionary<string, TripTag> Tags
    {
        get { lock (tags) return new Dictionary<string, TripTag>(tags); }
    }

    public static TripTag[] All => Tags.Values.ToArray();

    public static IEnumerable<TripTag> GetList() => Tags.Values.OrderBy(tag => tag.Name);

    /// <summary>
    /// The tag of that name, made when it isn't known yet; an empty name is no tag.
    /// </summary>
    public static TripTag Get(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
            return None;

        lock (tags)
            return tags.TryGetValue(name, out var tag) ? tag : tags[name] = new TripTag(name);
    }

    /// <summary>
    /// Whether a trip with that tag is one this tag selects.
    /// </summary>
    public virtual bool Matches(TripTag tag) => Equals(tag);

    public bool Equals(TripTag other) => other is not null && other.GetType() == GetType() && other.Name == Name;

    public override bool Equals(object obj) => Equals(obj as TripTag);

    public override int GetHashCode() => Name.GetHashCode();

    public override string ToString() => Name;
}

/// <summary>
/// Selects the trips of any of its tags.
/// </summary>
public class AggregateTag : TripTag
{
    private readonly TripTag[] members;

    private AggregateTag(TripTag[] members) : base(string.Join(", ", members.Select(tag => tag.Name))) => this.members = members;

    public static TripTag Build(TripTag[] tags) => tags.Length == 1 ? tags[0] : new AggregateTag(tags);

    public override bool Matches(TripTag tag) => members.Any(member => member.Matches(tag));
}
