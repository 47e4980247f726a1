using System.Windows.Forms;

/// <summary>
/// Named values kept under the current user's registry key for the product.
/// </summary>
public static class SettingsStore
{
    /// <summary>
    /// Returns null when the value was never set.
    /// </summary>
    public static string GetValue(string key)
    {
        object value = Application.UserAppDataRegistry.GetValue(key);
        return value == null ? null : value.ToString();
    }

    public static void SetValue(string key, string value)
    {
        Application.UserAppDataRegistry.SetValue(key, value);
    }
}
