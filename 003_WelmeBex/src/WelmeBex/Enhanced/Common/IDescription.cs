/*
 * Exposes a single read-only description text for whatever implements it.
 */
namespace WelmeBex.Enhanced.Common;

public interface IDescription
{
    string Description
    {
        get;
    }
}
