using System.Runtime.CompilerServices;

// The tests drive the presenters and Manager as the views do.
[assembly: InternalsVisibleTo("SQLiteForensicExplorer.Tests")]
