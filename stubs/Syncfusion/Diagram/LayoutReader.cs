// Stand-in for Syncfusion.Windows.Forms.Diagram (Essential Diagram): the reader of a saved diagram (Diagram.LoadBinary).
// The stand-in keeps a diagram as text, one node a line ('#' starts a comment):
//   ellipse NAME x y w h [options]          an ellipse with its top-left corner and size
//   line NAME x1 y1 x2 y2 [options]         a straight link, tail to head
//   ortho NAME x1 y1 x2 y2 [options]        a link across from the tail, then up or down to the head
//   text NAME x y w h ["TEXT"] [options]    a text node
//   group NAME x y w h [options]            a group; the nodes up to "end" are its children, placed from its corner
//   connect LINK head|tail NODE             the end of a link held by a node's central port
// Options: fill=COLOR color=COLOR width=W z=N label="TEXT" lx=DX ly=DY bold.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Syncfusion.Windows.Forms.Diagram
{
	internal static class LayoutReader
	{
		private static readonly Regex s_oTokens = new Regex("[^\\s\"]*\"[^\"]*\"|\\S+");

		internal static void Read(Stream oStream, Model oModel)
		{
			Dictionary<string, Node> cNamed = new Dictionary<string, Node>(StringComparer.OrdinalIgnoreCase);
			Group oGroup = null;
			using (StreamReader oReader = new StreamReader(oStream))
			{
				string sLine;
				int iLine = 0;
				while ((sLine = oReader.ReadLine()) != null)
				{
					iLine++;
					int ixComment = sLine.IndexOf('#');
					if (ixComment >= 0)
						sLine = sLine.Substring(0, ixComment);
					List<string> cTokens = new List<string>();
					foreach (Match oMatch in s_oTokens.Matches(sLine))
						cTokens.Add(oMatch.Value);
					if (cTokens.Count == 0)
						continue;

					string sKind = cTokens[0].ToLowerInvariant();
					if (sKind == "end")
					{
						oGroup = null;
						continue;
					}
					if (sKind == "connect")
					{
						LineConnector oLink = (LineConnector)cNamed[cTokens[1]];
						EndPoint oEnd = cTokens[2] == "head" ? oLink.HeadEndPoint : oLink.TailEndPoint;
						cNamed[cTokens[3]].CentralPort.TryConnect(oEnd);
						continue;
					}
					if (cTokens.Count < 6)
						throw new InvalidDataException(string.Format("diagram line {0}: '{1}' needs a name and four numbers", iLine, sKind));

					string sName = cTokens[1];
					float a = Number(cTokens[2]), b = Number(cTokens[3]), c = Number(cTokens[4]), d = Number(cTokens[5]);
					int ixOptions = 6;
					Node oNode;
					switch (sKind)
					{
						case "ellipse":
							oNode = new Ellipse(a, b, c, d);
							break;
						case "line":
							oNode = new LineConnector(new PointF(a, b), new PointF(c, d));
							break;
						case "ortho":
							oNode = new OrthogonalConnector(new PointF(a, b), new PointF(c, d));
							break;
						case "text":
							string sText = string.Empty;
							if (cTokens.Count > 6 && cTokens[6].StartsWith("\""))
							{
								sText = cTokens[6].Trim('"');
								ixOptions = 7;
							}
							oNode = new TextNode(sText, new RectangleF(a, b, c, d));
							break;
						case "group":
							oNode = new Group { Size = new SizeF(c, d), PinPoint = new PointF(a + c / 2, b + d / 2) };
							break;
						default:
							throw new InvalidDataException(string.Format("diagram line {0}: unknown node kind '{1}'", iLine, sKind));
					}
					oNode.Name = sName;
					ApplyOptions(oNode, cTokens, ixOptions);

					if (oGroup != null)
						oGroup.AppendChild(oNode);
					else
						oModel.AppendChild(oNode);
					cNamed[sName] = oNode;
					if (oNode is Group)
						oGroup = (Group)oNode;
				}
			}
		}

		private static void ApplyOptions(Node oNode, List<string> cTokens, int ixFirst)
		{
			Label oLabel = null;
			for (int i = ixFirst; i < cTokens.Count; i++)
			{
				string sToken = cTokens[i];
				int ixEq = sToken.IndexOf('=');
				string sKey = ixEq < 0 ? sToken : sToken.Substring(0, ixEq);
				string sValue = ixEq < 0 ? string.Empty : sToken.Substring(ixEq + 1).Trim('"');
				switch (sKey)
				{
					case "fill":
						oNode.FillStyle.Color = Color.FromName(sValue);
						break;
					case "color":
						oNode.LineStyle.LineColor = Color.FromName(sValue);
						break;
					case "width":
						oNode.LineStyle.LineWidth = Number(sValue);
						break;
					case "z":
						oNode.ZOrder = int.Parse(sValue, CultureInfo.InvariantCulture);
						break;
					case "label":
						oLabel = new Label(oNode, sValue);
						oNode.Labels.Add(oLabel);
						break;
					case "lx":
						oLabel.OffsetX = Number(sValue);
						break;
					case "ly":
						oLabel.OffsetY = Number(sValue);
						break;
					case "bold":
						oLabel.FontStyle.Bold = true;
						break;
				}
			}
		}

		private static float Number(string sText)
		{
			return float.Parse(sText, NumberStyles.Float, CultureInfo.InvariantCulture);
		}
	}
}
