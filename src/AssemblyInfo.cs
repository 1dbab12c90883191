using System.Reflection;
using System.Runtime.CompilerServices;

		[assembly: AssemblyVersion("2.3.2.0")]
		[assembly: InternalsVisibleTo("HomePort.Tests")]
