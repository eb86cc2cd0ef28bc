using System.Runtime.CompilerServices;

// The tests in tests/BreezeInstallerStubTests reach the internal rules (Texts, KeptFolders, Prerequisites).
[assembly: InternalsVisibleTo("WELMERIO.Tests")]
