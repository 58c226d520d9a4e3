/*
 * The kind of file DisplaySingleFilePicker is asked to pick.
 */
namespace WelmeBex.AppCore.Primitives
{
    public enum PickerFileType
    {
        Any,
        Csv,
        Settings
    }
}
