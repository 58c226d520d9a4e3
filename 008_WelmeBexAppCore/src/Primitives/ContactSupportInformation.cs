/*
 * Holds the fields of a support request, with mutable setters, and checks four of them against
 * minimum lengths.
 */
namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// Support request details, checked by HasRequiredInformation.
/// </summary>
public class ContactSupportInformation
{
    /// <summary>
    /// Each minimum counts every character, spaces included, once the value is not blank or
    /// whitespace-only.
    /// </summary>
    public const int AdapterNameMinimumLength = 4;
    public const int VehicleBuildMinimumLength = 12;
    public const int VehicleCountryMinimumLength = 2;
    public const int ProblemDescriptionMinimumLength = 12;

    private string? mAdapterName;
    private string? mVehicleBuild;
    private string? mVehicleCountry;
    private string? mProblemDescription;
    private string? mAdditionalInformation;

    public string AdapterName
    {
        get => mAdapterName;
        set => mAdapterName = value;
    } // AdapterName

    public string VehicleBuild
    {
        get => mVehicleBuild;
        set => mVehicleBuild = value;
    } // VehicleBuild

    public string VehicleCountry
    {
        get => mVehicleCountry;
        set => mVehicleCountry = value;
    } // VehicleCountry

    public string ProblemDescription
    {
        get => mProblemDescription;
        set => mProblemDescription = value;
    } // ProblemDescription

    public string AdditionalInformation
    {
        get => mAdditionalInformation;
        set => mAdditionalInformation = value;
    } // AdditionalInformation

    /// <summary>
    /// True only when adapter name, build, country and description all pass; AdditionalInformation
    /// is never checked. An adapter name of "ELM" (3 characters) fails against the minimum of 4, so
    /// the whole check is false; a two-letter country code like "DE" just passes its minimum of 2.
    /// </summary>
    public bool HasRequiredInformation =>
        !string.IsNullOrWhiteSpace(mAdapterName) &&
        mAdapterName.Length >= AdapterNameMinimumLength &&

        !string.IsNullOrWhiteSpace(mVehicleBuild) &&
        mVehicleBuild.Length >= VehicleBuildMinimumLength &&

        !string.IsNullOrWhiteSpace(mVehicleCountry) &&
        mVehicleCountry.Length >= VehicleCountryMinimumLength &&

        !string.IsNullOrWhiteSpace(mProblemDescription) &&
        mProblemDescription.Length >= ProblemDescriptionMinimumLength;
} // ContactSupportInformation
