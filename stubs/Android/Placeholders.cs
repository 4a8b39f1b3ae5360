// Stand-in for namespaces of Mono.Android, the Android Support v7 library and Google Play services that the app
// names only in using directives: one placeholder type each, nothing more.
namespace Android.Gms.Common { internal class Placeholder { } }
namespace Android.Gms.Common.Apis { internal class Placeholder { } }
namespace Android.Gms.Location { internal class Placeholder { } }
namespace Android.Support.V7.App { internal class Placeholder { } }
namespace Android.Media { internal class Placeholder { } }
namespace Android.Provider { internal class Placeholder { } }
namespace Android.Util { internal class Placeholder { } }
