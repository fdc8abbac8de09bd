using System;
using Microsoft.Win32;

/// <summary>
/// String values under HKEY_CURRENT_USER\Software\{name}.
/// </summary>
class RegEdit
{
    private string KeyName;

    public RegEdit(string name)
    {
        KeyName = @"Software\" + name;
    }

    /// <summary>
    /// Returns null when the key or the value is absent.
    /// </summary>
    public string GetString(string name)
    {
        RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName);
        if (key == null)
        {
            return null;
        }
        object value = key.GetValue(name);
        key.Close();
        return value == null ? null : value.ToString();
    }

    public void SetString(string name, string value)
    {
        RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName);
        key.SetValue(name, value);
        key.Close();
    }
}
