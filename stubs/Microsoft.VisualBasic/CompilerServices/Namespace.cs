// Stand-in for Microsoft.VisualBasic: only the members the program calls; Mono here has no Microsoft.VisualBasic.
// Utils/SaveGraph.cs has `using Microsoft.VisualBasic.CompilerServices;` but calls nothing in it:
// this internal type only makes the namespace exist so that the using compiles.
namespace Microsoft.VisualBasic.CompilerServices
{
    internal static class NamespaceAnchor
    {
    }
}
