/*
 * Turns a diagram node's name and geometry into a snap target: a point or an axis-aligned segment
 * that the fault marker can be measured against and clamped onto. Create parses the name into a
 * node type, an index, the optional numbers A and B and lowercase option letters. It then derives
 * the fault element and location enums from the type and index, and picks bounds by node type.
 * UpdatePosition stores the bounds and decides orientation. DistanceToPoint and SnapToPointF then
 * use that orientation to rank targets and place the marker.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Syncfusion.Windows.Forms.Diagram;
using Obsaro.ETAModel;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.UI.controls
{
    public partial class PsmDiagramControl : UserControl
    {
        class SnapTarget
        {
            /// <summary>
            /// Letters, digits, then optional dot-separated digit groups and trailing lowercase
            /// letters; e.g. "line2.3.4a" gives type "line", index 2, A 3, B 4, option "a". The
            /// pattern is not anchored, so the first match anywhere in the name is used.
            /// </summary>
            private const string NodePattern = @"(?<type>([a-zA-Z]+))(?<index>([0-9]+))\.*(?<A>([0-9]*))\.*(?<B>([0-9]*))(?<option>([a-z]*))";

            private string Options;

            internal readonly EFaultLocation Element;
            internal readonly ENodeType NodeType;

            internal int A;
            internal int B;
            internal bool Enabled;
            internal int Index;
            internal bool IsHorizontal;
            internal string LabelText;
            internal ENode? Location;
            internal Node Node;
            internal float XMax, XMin, YMax, YMin;

            internal SnapTarget(EFaultLocation eElement, ENodeType nodeType, float fXMin, float fXMax, float fYMin, float fYMax)
            {
                // Options starts empty and Index at 0 so that targets built directly, without
                // Create, still have a usable Name and no option flags.
                this.Element = eElement; this.NodeType = nodeType; this.Enabled = true; this.Options = string.Empty; this.Index = 0;
                this.UpdatePosition(fXMin, fXMax, fYMin, fYMax);
            }

            /// <summary>
            /// Transformers count as buses, so they also snap to one fixed point rather than along
            /// a segment.
            /// </summary>
            internal bool IsBus { get { return this.NodeType == ENodeType.Bus || this.NodeType == ENodeType.Transformer; } }

            /// <summary>
            /// Type name plus index, e.g. Bus index 2 gives "Bus2"; used as a dictionary key, so
            /// two targets with the same type and index cannot both be added.
            /// </summary>
            internal string Name { get { return string.Format("{0}{1}", this.NodeType, this.Index); } }

            /// <summary>
            /// Returns null when the name does not match, the type is not an ENodeType name (case
            /// ignored), or the index is not an int; the bound arguments are kept only for types
            /// not handled below.
            /// </summary>
            internal static SnapTarget Create(Node node, float fXMin = 0, float fXMax = 0, float fYMin = 0, float fYMax = 0)
            {
                Regex oRegex = new Regex(NodePattern);
                Match oMatch = oRegex.Match(node.Name);
                if (!oMatch.Success) return null;

                ENodeType nodeType;
                if (!Enum.TryParse(oMatch.Groups["type"].Value, true, out nodeType)) { return null; }

                int index;
                if (!int.TryParse(oMatch.Groups["index"].Value, out index)) { return null; }
                
                int A;
                // Empty A or B groups fail to parse and become 0, which callers treat as "no
                // connection point".
                if (!int.TryParse(oMatch.Groups["A"].Value, out A)) { A = 0; }

                int B;
                if (!int.TryParse(oMatch.Groups["B"].Value, out B)) { B = 0; }
                
                string options = oMatch.Groups["option"].Value;
                EFaultLocation eElement;
                // The element and location names are built from the parsed type and index before
                // the transformer index reset below, so they reflect the original index; no match
                // gives Unknown for the element and null for the location.
                if (!Enum.TryParse(string.Format("{0}{1}", nodeType, index), out eElement)) { eElement = EFaultLocation.Unknown; }

                ENode? eLoc;
                ENode node_loc_enum;
                if (Enum.TryParse(string.Format("{0}{1}", nodeType, index), out node_loc_enum))
                    eLoc = node_loc_enum;
                else
                    eLoc = null;

                // Transformer targets are keyed with index 0 whatever index the name carried.
                if (nodeType == ENodeType.Transformer) { index = 0; }
                if (nodeType == ENodeType.CoupledLine) {
                    // For coupled lines the option letters choose the element regardless of index:
                    // "a" or "x" gives CoupledLine1a, "b" gives CoupledLine1b. "x" also disables
                    // the target.
                    if (options.Contains("a") || options.Contains("x")) {
                        eElement = EFaultLocation.CoupledLine1a;
                    }
                    else if (options.Contains("b")) {
                        eElement = EFaultLocation.CoupledLine1b;
                    }
                }

                if (nodeType == ENodeType.Line || nodeType == ENodeType.CoupledLine)
                {
                    fXMin = node.BoundingRectangle.Left; fXMax = node.BoundingRectangle.Right;
                    fYMin = node.BoundingRectangle.Top; fYMax = node.BoundingRectangle.Bottom;
                    // A connector shorter than 0.1 in height is treated as horizontal: both Y
                    // values become the top, which makes UpdatePosition mark it horizontal. Each
                    // end is pulled in by FAULT_MARGIN, so a line from x 100 to 300 gives
                    // 110..290.
                    if (Math.Abs(fYMin - fYMax) < 0.1)
                    {
                        // horizontal
                        fXMin += FAULT_MARGIN; fXMax -= FAULT_MARGIN; fYMax = fYMin;
                    }
                    else
                    {
                        fYMin += FAULT_MARGIN; fYMax -= FAULT_MARGIN;
                    }
                }

                // Buses may be small at odd case as 3 pixels tall.
                // Scale down the target to use only the center part of it.
                if (nodeType == ENodeType.Bus)
                {
                    fXMin = node.BoundingRectangle.Left;
                    fXMax = node.BoundingRectangle.Right;
                    fYMin = node.BoundingRectangle.Top;
                    fYMax = node.BoundingRectangle.Bottom;
                    // A bus under 6 units tall collapses to its vertical centre, e.g. top 40 and
                    // bottom 43 give Y 41.5 for both, making it a horizontal segment; taller buses
                    // keep their full rectangle.
                    if (Math.Abs(fYMin - fYMax) < 6)
                    {
                        fYMin += (fYMax - fYMin) / 2;
                        fYMax = fYMin;
                    }
                }

                // treat fault and lmp sources as source lines that are basically a single point
                if (nodeType == ENodeType.Winding)
                {
                    // A winding becomes a vertical segment one node-height long centred on its pin
                    // point, offset by the parent's position; without a parent Node the passed-in
                    // bounds stay.
                    if (node.Parent is Node parent)
                    {
                        float x = parent.BoundingRectangle.X + node.PinPoint.X;
                        float y = parent.BoundingRectangle.Y + node.PinPoint.Y;
                        float half_height = node.Size.Height / 2;
                        fXMin = x;
                        fXMax = x;
                        fYMin = y - half_height;
                        fYMax = y + half_height;
                    }
                }

                // The initializer runs after the constructor, so these values override the
                // constructor's defaults for Enabled, Options and Index.
                return new SnapTarget(eElement, nodeType, fXMin, fXMax, fYMin, fYMax) { Enabled = !options.Contains("x"), Options = options, Index = index, Node = node, A = A, B = B, Location = eLoc};
            }

            internal void UpdatePosition(float fXMin, float fXMax, float fYMin, float fYMax)
            {
                this.XMin = fXMin; this.XMax = fXMax; this.YMin = fYMin; this.YMax = fYMax;
                // Orientation is exact equality, so any target whose Y bounds coincide, including
                // a zero-sized one, is horizontal.
                this.IsHorizontal = fYMin == fYMax;
            }

            internal float DistanceToPoint(PointF oPoint)
            {
                float fX, fY;
                // Inside the segment's span only the perpendicular offset counts; beyond an end
                // the straight-line distance to that end is used. E.g. segment x 110..290 at y 50
                // and point (300, 54) give sqrt(10² + 4²) ≈ 10.77.
                if (IsHorizontal)
                {
                    fY = oPoint.Y - YMin;
                    if (oPoint.X > XMax) { fX = oPoint.X - XMax; }
                    else if (oPoint.X >= XMin) { return Math.Abs(fY); }
                    else { fX = oPoint.X - XMin; }
                }
                else
                {
                    fX = oPoint.X - XMin;
                    if (oPoint.Y > YMax) { fY = oPoint.Y - YMax; }
                    else if (oPoint.Y >= YMin) { return Math.Abs(fX); }
                    else { fY = oPoint.Y - YMin; }
                }
                return (float)Math.Sqrt((fX * fX) + (fY * fY));
            }

            internal PointF SnapToPointF(PointF oPoint)
            {
                // Buses and transformers ignore the point and always return their lower-left
                // corner (XMin, YMax).
                if (IsBus)
                {
                    return new PointF(XMin, YMax);
                }
                // Other targets clamp each coordinate into the bounds, which for a collapsed axis
                // pins it to the segment.
                float fX = Math.Min(Math.Max(oPoint.X, XMin), XMax);
                float fY = Math.Min(Math.Max(oPoint.Y, YMin), YMax);

                return new PointF(fX, fY);
            }

            public override string ToString()
            {
                return string.Format("{0}, {1}, {2}  {3}, {4}", Element, XMin, YMin, XMax, YMax);
            }
        }
    }
}
