namespace WelmeBex.Enhanced.Common;

/// <summary>
/// A vehicle object used to track details about each vehicle.
/// </summary>
internal abstract class Vehicle
{
    readonly int year;
    readonly string make;
    readonly string model;
    string option;

    protected Vehicle(int year, string make, string model, string option)
    {
        this.year = year;
        this.make = make;
        this.model = model;
        Option = option;
    }

    internal int Year => year;

    /// <summary>
    /// Vehicle's Make. Ex: Ford
    /// </summary>
    internal virtual string Make => make;

    /// <summary>
    /// Vehicle's Model: Ex: Mustang GT. 
    /// </summary>
    internal virtual string Model => model;

    /// <summary>
    /// The setter is private protected, so only derived classes in this assembly can set the
    /// option.
    /// </summary>
    internal string Option { get => option; private protected set => option = value; }
}
