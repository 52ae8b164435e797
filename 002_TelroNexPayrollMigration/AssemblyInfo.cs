using System.Runtime.CompilerServices;

// The tests drive FormMain's own (private and internal) steps.
[assembly: InternalsVisibleTo("Tests")]
