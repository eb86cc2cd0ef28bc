using System.Runtime.CompilerServices;

// The tests in tests/P001 reach the internal rules (Texts, KeptFolders, Prerequisites).
[assembly: InternalsVisibleTo("WELMERIO.Tests")]
