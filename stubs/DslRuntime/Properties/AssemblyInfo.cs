// Stand-in for the DSL Tools runtime: lets the stand-in IDE and the tests reach the runtime's internal plumbing.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("VisualStudio")]
[assembly: InternalsVisibleTo("EvtaTro.Tests")]
