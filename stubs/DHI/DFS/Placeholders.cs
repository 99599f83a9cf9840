// Stand-in for the MIKE SDK's mesh and dfsu namespaces (DHI.Generic.MikeZero.DFS.mesh, .dfsu):
// the toolbox imports them and uses nothing from them; a namespace needs a type to exist.
namespace DHI.Generic.MikeZero.DFS.mesh
{
    public static class MeshPlaceholder { }
}

namespace DHI.Generic.MikeZero.DFS.dfsu
{
    public static class DfsuPlaceholder { }
}
