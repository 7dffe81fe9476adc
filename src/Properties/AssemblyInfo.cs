using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DeviceManager.Tests")]
