using System.Configuration;
using System.Drawing;

namespace TrainingSW2018.My
{
    /// <summary>
    /// Window geometry is kept per user. By default the window is 900 by 560 and placed at 100,
    /// 100.
    /// </summary>
    internal sealed class MySettings : ApplicationSettingsBase
    {
        [UserScopedSetting()]
        [DefaultSettingValue("900, 560")]
        public Size Form_Size
        {
            get
            {
                return (Size)this["Form_Size"];
            }
            set
            {
                this["Form_Size"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("100, 100")]
        public Point Form_Location
        {
            get
            {
                return (Point)this["Form_Location"];
            }
            set
            {
                this["Form_Location"] = value;
            }
        }
    }

    internal static class MySettingsProperty
    {
        /// <summary>
        /// One shared instance, wrapped by Synchronized so settings access from several threads is
        /// serialized.
        /// </summary>
        public static MySettings Settings { get; } = (MySettings)SettingsBase.Synchronized(new MySettings());
    }
}
