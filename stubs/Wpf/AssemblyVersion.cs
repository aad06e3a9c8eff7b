// Part of the WPF stand-ins: the version that the parts' references name.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]
