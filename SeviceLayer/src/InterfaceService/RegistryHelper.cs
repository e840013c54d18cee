/*
 * Thin wrappers that each open a subkey of the given root for a single value. Reading reports a
 * missing key or value as absent, as false or an empty string, rather than throwing. Writing
 * creates the subkey path when it does not exist. Each key handle is disposed after its one call.
 */
using Microsoft.Win32;

namespace SeviceLayer.InterfaceService
{
    /// <summary>Reads and writes string values under a registry root (Mono keeps them in ~/.mono/registry).</summary>
    public class RegistryHelper
    {
        public bool IsRegeditKeyExist(RegistryKey root, string path, string name)
        {
            using (RegistryKey key = root.OpenSubKey(path))
            {
                return key != null && key.GetValue(name) != null;
            }
        }

        public string GetRegistryData(RegistryKey root, string path, string name)
        {
            using (RegistryKey key = root.OpenSubKey(path))
            {
                object v = key == null ? null : key.GetValue(name);
                return v == null ? "" : v.ToString();
            }
        }

        public void SetRegistryData(RegistryKey root, string path, string name, string value)
        {
            using (RegistryKey key = root.CreateSubKey(path))
            {
                key.SetValue(name, value);
            }
        }
    }
}
