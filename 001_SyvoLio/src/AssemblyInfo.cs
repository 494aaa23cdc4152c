// The calculation model is internal; its tests reach the friction factor directly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SyvoLio.Tests")]
