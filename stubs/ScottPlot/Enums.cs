// Stand-in for the ScottPlot 4.0 enumerations that the graph code of tools 024 and 025 passes to
// Plot (FormShape_plus_dfs0_to_dfs2.CreateDfs2.cs, FormShape_plus_dfs0_to_dfs2_2016.CreateDfs2.cs): the values they
// name, and the legend's default place.
namespace ScottPlot
{
    public enum LineStyle { None }

    public enum legendLocation { upperLeft, lowerRight }

    public enum shadowDirection { lowerRight }
}
