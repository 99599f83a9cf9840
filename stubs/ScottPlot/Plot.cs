// Stand-in for ScottPlot 4.0's Plot, as the graph code of tools 024 and 025 calls it
// (FormShape_plus_dfs0_to_dfs2.CreateDfs2.cs, FormShape_plus_dfs0_to_dfs2_2016.CreateDfs2.cs): one figure of the given
// size with a line series, a marker series, labels, grid spacing, tick format and legend, saved as a
// PNG. It draws with the served ScottPlot 5. Layout(...) changes nothing (ScottPlot 5 sizes its axis
// panels itself); the legend's shadow and fixed line width are not drawn.
extern alias SP5;
using System.Globalization;
using SP = SP5::ScottPlot;

namespace ScottPlot
{
    public class Plot
    {
        private readonly SP.Plot _plot = new SP.Plot();
        private readonly int _width;
        private readonly int _height;
        private double? _xSpacing;
        private string _xFormat;

        public Plot(int width, int height)
        {
            _width = width;
            _height = height;
        }

        public void PlotSignalXY(double[] xs, double[] ys, System.Drawing.Color color, double lineWidth, double markerSize, string label)
        {
            var signal = _plot.Add.SignalXY(xs, ys, ToColor(color));
            signal.LineWidth = (float)lineWidth;
            signal.MarkerSize = (float)markerSize;
            signal.LegendText = label;
        }

        public void PlotScatter(double[] xs, double[] ys, System.Drawing.Color color, double lineWidth, double markerSize, string label, LineStyle lineStyle)
        {
            var scatter = _plot.Add.Scatter(xs, ys, ToColor(color));
            scatter.LineWidth = lineStyle == LineStyle.None ? 0 : (float)lineWidth;
            scatter.MarkerSize = (float)markerSize;
            scatter.LegendText = label;
        }

        public void Title(string title) => _plot.Title(title);

        public void XLabel(string label) => _plot.XLabel(label);

        public void YLabel(string label) => _plot.YLabel(label);

        /// <summary>Grid on or off, its line colour, and the spacing of the x ticks and grid lines.</summary>
        public void Grid(bool? enable = null, System.Drawing.Color? color = null, double? xSpacing = null)
        {
            if (enable == false)
                _plot.HideGrid();
            if (color.HasValue)
                _plot.Grid.MajorLineColor = ToColor(color.Value);
            if (xSpacing.HasValue)
                _xSpacing = xSpacing;
        }

        /// <summary>Minor x ticks on or off, and the .NET number format of the x tick labels.</summary>
        public void Ticks(bool displayTicksXminor, string numericFormatStringX)
        {
            if (!displayTicksXminor)
                _plot.Axes.Bottom.MinorTickStyle.Length = 0;
            _xFormat = numericFormatStringX;
        }

        public void Layout(double? size1, double? size2, double? size3, double? size4, double? size5, double? size6, double? size7)
        {
        }

        public void Legend(bool enableLegend = true, float? fontSize = null, legendLocation location = legendLocation.lowerRight,
            shadowDirection shadowDirection = shadowDirection.lowerRight, bool fixedLineWidth = false)
        {
            _plot.Legend.IsVisible = enableLegend;
            _plot.Legend.Alignment = location == legendLocation.upperLeft ? SP.Alignment.UpperLeft : SP.Alignment.LowerRight;
            if (fontSize.HasValue)
                _plot.Legend.FontSize = fontSize.Value;
        }

        /// <summary>Writes the figure as a PNG of the size given to the constructor.</summary>
        public void SaveFig(string path, bool renderFirst = true)
        {
            if (_xSpacing.HasValue)
                _plot.Axes.Bottom.TickGenerator = new SP.TickGenerators.NumericFixedInterval(_xSpacing.Value) { LabelFormatter = FormatX };
            else if (_xFormat != null)
                _plot.Axes.Bottom.TickGenerator = new SP.TickGenerators.NumericAutomatic { LabelFormatter = FormatX };
            _plot.SavePng(path, _width, _height);
        }

        private string FormatX(double x) => x.ToString(_xFormat ?? "G", CultureInfo.InvariantCulture);

        private static SP.Color ToColor(System.Drawing.Color c) => new SP.Color(c.R, c.G, c.B, c.A);
    }
}
