// Kept by hand as the Xamarin.Android build would generate it from Resources/: that build does not
// run here. Each id names a view or layout in Resources/layout.
namespace Resume.Droid
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int btnLogin = 0x7f080000;
            public const int lblDisplay = 0x7f080001;
            public const int lstItems = 0x7f080002;
            public const int txtEmail = 0x7f080003;
            public const int txtPassword = 0x7f080004;
        }

        public partial class Layout
        {
            public const int activity_main = 0x7f0b0000;
            public const int view_item_product = 0x7f0b0001;
        }
    }
}
