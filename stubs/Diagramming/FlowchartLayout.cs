// Stand-in for MindFusion Diagramming's FlowchartLayout, with only what PMTool's ProcessControl
// uses: nodes are put in layers along the links from the start nodes, without overlaps.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace MindFusion.Diagramming.Layout
{
    /// <summary>The direction in which the layers follow each other.</summary>
    public enum Orientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>Arranges a diagram as a flowchart.</summary>
    public class FlowchartLayout : Component
    {
        const float LayerGap = 20, NodeGap = 10;

        public Orientation Orientation { get; set; }

        /// <summary>
        /// Puts each node in the layer of its longest path from a start node (a node without
        /// incoming links; where a cycle has none, any of its nodes), one layer after another.
        /// </summary>
        public void Arrange(Diagram diagram)
        {
            if (diagram.Nodes.Count == 0) return;
            Dictionary<DiagramNode, int> layer = new Dictionary<DiagramNode, int>();
            IEnumerable<DiagramNode> starts = diagram.Nodes.Where(n => !diagram.Links.Any(l => l.Destination == n && l.Origin != n));
            foreach (DiagramNode node in starts.Concat(diagram.Nodes).ToList())
                if (!layer.ContainsKey(node)) Visit(diagram, node, 0, layer, new HashSet<DiagramNode>());

            bool horizontal = Orientation == Orientation.Horizontal;
            List<List<DiagramNode>> layers = layer.GroupBy(p => p.Value).OrderBy(g => g.Key).Select(g => g.Select(p => p.Key).ToList()).ToList();
            float maxSpan = layers.Max(l => Span(l, horizontal)), along = 0;
            foreach (List<DiagramNode> nodes in layers)
            {
                float thickness = nodes.Max(n => Along(n, horizontal));
                float across = (maxSpan - Span(nodes, horizontal)) / 2;
                foreach (DiagramNode node in nodes)
                {
                    float a = along + (thickness - Along(node, horizontal)) / 2;
                    node.bounds.Location = horizontal ? new PointF(a, across) : new PointF(across, a);
                    across += Across(node, horizontal) + NodeGap;
                }
                along += thickness + LayerGap;
            }
            diagram.Invalidate();
        }

        static void Visit(Diagram diagram, DiagramNode node, int depth, Dictionary<DiagramNode, int> layer, HashSet<DiagramNode> path)
        {
            int known;
            if (path.Contains(node) || layer.TryGetValue(node, out known) && known >= depth) return;
            layer[node] = depth;
            path.Add(node);
            foreach (DiagramLink link in diagram.Links)
                if (link.Origin == node) Visit(diagram, link.Destination, depth + 1, layer, path);
            path.Remove(node);
        }

        static float Along(DiagramNode node, bool horizontal)
        {
            return horizontal ? node.bounds.Width : node.bounds.Height;
        }

        static float Across(DiagramNode node, bool horizontal)
        {
            return horizontal ? node.bounds.Height : node.bounds.Width;
        }

        static float Span(List<DiagramNode> nodes, bool horizontal)
        {
            return nodes.Sum(n => Across(n, horizontal)) + NodeGap * (nodes.Count - 1);
        }
    }
}
