using System;
using System.Collections.Generic;
using System.Linq;

// The native R-tree behind RTree: 3D boxes (min x, y, z, max x, y, z), packed bottom-up
// (sort-tile-recursive) into nodes of up to 8 children. Boxes that touch count as overlapping.
internal sealed class BoxTree
{
    const int Fanout = 8;

    sealed class Node
    {
        internal double[] Box;
        internal Node[] Children;
        internal int Id = -1;
    }

    readonly Node root;

    internal BoxTree(List<double[]> boxes)
    {
        var level = boxes.Select((box, i) => new Node { Box = box, Id = i }).ToList();
        while (level.Count > Fanout)
            level = Pack(level, 0).Select(Parent).ToList();
        root = level.Count == 0 ? null : Parent(level);
    }

    // Sort-tile-recursive: tile along x, then y, then z, into groups of Fanout.
    static IEnumerable<List<Node>> Pack(List<Node> nodes, int axis)
    {
        var sorted = nodes.OrderBy(n => n.Box[axis] + n.Box[axis + 3]).ToList();
        if (axis == 2 || sorted.Count <= Fanout) {
            for (int i = 0; i < sorted.Count; i += Fanout)
                yield return sorted.GetRange(i, Math.Min(Fanout, sorted.Count - i));
            yield break;
        }
        int groups = (int)Math.Ceiling(sorted.Count / (double)Fanout);
        int slices = (int)Math.Ceiling(Math.Pow(groups, 1.0 / (3 - axis)));
        int sliceSize = (int)Math.Ceiling(sorted.Count / (double)slices);
        for (int i = 0; i < sorted.Count; i += sliceSize)
            foreach (var group in Pack(sorted.GetRange(i, Math.Min(sliceSize, sorted.Count - i)), axis + 1))
                yield return group;
    }

    static Node Parent(List<Node> children)
    {
        var box = (double[])children[0].Box.Clone();
        foreach (var child in children)
            for (int k = 0; k < 3; k++) {
                box[k] = Math.Min(box[k], child.Box[k]);
                box[k + 3] = Math.Max(box[k + 3], child.Box[k + 3]);
            }
        return new Node { Box = box, Children = children.ToArray() };
    }

    static bool Overlap(double[] a, double[] b)
    {
        for (int k = 0; k < 3; k++)
            if (a[k] > b[k + 3] || b[k] > a[k + 3])
                return false;
        return true;
    }

    internal List<int> Search(double[] query)
    {
        var ids = new List<int>();
        var stack = new Stack<Node>();
        if (root != null)
            stack.Push(root);
        while (stack.Count > 0) {
            var node = stack.Pop();
            if (!Overlap(node.Box, query))
                continue;
            if (node.Children == null)
                ids.Add(node.Id);
            else
                foreach (var child in node.Children)
                    stack.Push(child);
        }
        ids.Sort();
        return ids;
    }
}
