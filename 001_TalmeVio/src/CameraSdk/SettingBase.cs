/*
 * Empty EventArgs subclass with only a parameterless constructor; it adds no data.
 */
using System;

namespace CameraSdk
{
    public class SettingBase : EventArgs
    {
        public SettingBase()
        {
        }
    }
}
