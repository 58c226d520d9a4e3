namespace WelmeBex.Mvvm.Views.Base;

public static class ShellExtensionMethods
{
    /// <summary>
    /// Runs the action on each of the shell's items and, when recursive, on their sections and
    /// contents.
    /// </summary>
    public static void TrasverseElements(Shell shell, Action<BaseShellItem> action, bool recursive)
    {
        foreach (var item in shell.Items)
        {
            action(item);
            if (!recursive)
                continue;
            foreach (var section in item.Items)
            {
                action(section);
                foreach (var content in section.Items)
                    action(content);
            }
        }
    }
}
