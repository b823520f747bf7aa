/*
 * Looks up attached devices in the Windows device registry, the tree that Form1.ComPortNames walks.
 */
using System;
using Microsoft.Win32;

namespace ZaldaTro
{
    public static class Win32DeviceMgmt
    {
        /// <summary>
        /// True when a device instance under HKLM\SYSTEM\CurrentControlSet\Enum (bus, device,
        /// instance) has a FriendlyName or DeviceDesc value containing name; false otherwise, and
        /// when the tree cannot be read.
        /// </summary>
        public static bool CheckAttached(string name)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum"))
                {
                    foreach (string bus in key.GetSubKeyNames())
                    {
                        using (RegistryKey busKey = key.OpenSubKey(bus))
                        {
                            foreach (string device in busKey.GetSubKeyNames())
                            {
                                using (RegistryKey deviceKey = busKey.OpenSubKey(device))
                                {
                                    foreach (string instance in deviceKey.GetSubKeyNames())
                                    {
                                        using (RegistryKey instanceKey = deviceKey.OpenSubKey(instance))
                                        {
                                            foreach (string value in new string[] { "FriendlyName", "DeviceDesc" })
                                            {
                                                object text = instanceKey.GetValue(value);
                                                if (text != null && text.ToString().Contains(name))
                                                    return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                /*tree not readable*/
            }
            return false;
        }
    }
}
