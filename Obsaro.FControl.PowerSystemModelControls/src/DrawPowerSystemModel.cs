/*
 * Builds and draws a clickable one-line power network diagram, then maps clicks and percentages to
 * and from fault and tap pixel positions. ConfigureDiagram fills display lists of lines, source
 * circles and breaker boxes for a configuration number, and DrawFigure paints every list onto a
 * Graphics. CheckFaultLocation and CheckTapLocation hit-test a click and record faultAt, faultPos
 * and the tap positions. CalculateFaultPercent and CalculateTapPercent turn those pixels into a
 * percentage along the element, and SetFaultPosition and SetTapPosition do the reverse and rebuild
 * the fault and tap markers. ConfigureDiagram clears the fault and tap markers, so those setters
 * have to run after it.
 */
using System;
using System.Drawing;
using System.Collections;

namespace Obsaro.FControl.PowerSystemModelControls
{
	public class DrawPowerSystemModel
	{
		/// <summary>
		/// Several names are aliases that share a value: CD, SingleCDLine and Local are all 7, and
		/// Remote and CDParallel are 8. A switch on faultAt therefore treats an alias exactly like
		/// the member it copies.
		/// </summary>
		public enum FaultOn 
			: int
		{
			BusA = 0,
			BusB = 1,
			BusC = 2,
			BusD = 3,
			BusT = 4,
			BusE = 5,
			LineAB = 6,
			LineCDSingle = 7,
			LineCDParallel = 8,
			LineET = 9,
			ReverseBusC = 10,
			ReverseBusD = 11,
			ReverseBusE = 12,
			CD = LineCDSingle,
			SingleCDLine = LineCDSingle,
			CDParallel = LineCDParallel,
			Ct = 13,
			Local = LineCDSingle,
			Remote = LineCDParallel,
			Tap = BusT,
			ParallelLocal = 17,
			ParallelLocalTap = 18,
			ParallelTap1 = 19,
			ParallelTap2 = 20,
			ParallelRemote = 21,
			ParallelLocalRemote1 = 22,
			FaultElmnts = 23,
			ParallelFaultElmnts = 24,
			FaultPosition = 25,
			BetweenHVtoTapAndTapToLV = 26,
			TapOnHV_LVorBranch = 27
		}
		/// <summary>
		/// CalculateTapPercent handles only the first two members. For HV or LV it returns the
		/// previous tap percentage unchanged.
		/// </summary>
		public enum TapElement
			: int
		{
			TapAtLineCDSingle = 0,
			TapAtLineCDParallel = 1,
			HV = 2,
			LV = 3
		}
		/// <summary>
		/// Colour of the fault marker, passed to ConfigureFault as its marker shape: red on a
		/// line, green at the tap, yellow when it follows the tap.
		/// </summary>
		public enum colorStatus
			: int
		{
			red = 0,
			green = 1,
			yellow = 2
		}

		/// <summary>
		/// All sizes are in pixels. Because ReverseBusLength is 100, a pixel offset along a reverse
		/// bus reads directly as a percentage.
		/// </summary>
		public const int SourceWidth = 30;
		public const int SourceHeight = 30;
		public const int BreakerWidth = 5;
		public const int BreakerHeight = 5;
		public const int BusHeight = 70;
		public const int ReverseBusLength = 100;
		
		//Variables to store fault information
		public bool onFault;
		public bool onTap;
		/// <summary>
		/// CheckFaultLocation sets this and CalculateFaultPercent reads it, so a location has to be
		/// checked or set before a percentage is asked for.
		/// </summary>
		public FaultOn faultAt;
		public DrawPowerSystemModel.TapElement tapAt;
		/// <summary>
		/// These hold the last computed result. When a later call matches no case, the previous
		/// value is returned again.
		/// </summary>
		double percentFault;
		double percentTap;

		/// <summary>
		/// These are the top-left corners of the 30 by 30 source circles.
		/// </summary>
		Point source1Pos = new Point(55, 58);
		Point source2Pos = new Point(585, 58);
		Point source3Pos = new Point(55, 150);
		
		/// <summary>
		/// Every line runs horizontally from x 185 to x 485, so its length is 300 px and one
		/// percent is 3 px.
		/// </summary>
		public Point lineCDStartPosSingle = new Point(185, 75);
		public Point lineCDEndPosSingle = new Point(485, 75);
		public Point lineCDStartPosParallel = new Point(185, 100);
		public Point lineCDEndPosParallel = new Point(485, 100);
		public Point lineABStartPos = new Point(185, 50);
		public Point lineABEndPos = new Point(485, 50);
		
		/// <summary>
		/// These are the top-left corners of the 5 by 5 breaker boxes, set 3 px above a line so the
		/// box straddles it. For example, C single spans y 72 to 77 around line y 75.
		/// </summary>
		Point breakerAPos = new Point(195, 47);
		Point breakerBPos = new Point(470, 47);
		Point breakerCPosSingle = new Point(195, 72);
		Point breakerCPosParallel = new Point(195, 97);
		Point breakerDPosSingle = new Point(470, 72);
		Point breakerDPosParallel = new Point(470, 97);
		Point breakerEPosSingle = new Point(195, 162);
		Point breakerEPosParallel = new Point(195, 162);

		/// <summary>
		/// The default x of 275 lies 90 of 300 px along line CD single, which is 30 percent.
		/// </summary>
		public Point faultPos = new Point(275, 75); //Position of the fault graphic
		/// <summary>
		/// The default x of 335 is halfway along the CD lines. SetTapPosition resets Y to the
		/// chosen line's y.
		/// </summary>
		public Point tapPosSingle = new Point(335, 75);
		public Point tapPosParallel = new Point(335, 99);

		/// <summary>
		/// Each reverse bus runs 100 px to the right of its start. C and E therefore end at x 185,
		/// where the bus C and bus E columns stand.
		/// </summary>
		public Point reverseBusCPos = new Point(85, 75);
		public Point reverseBusDPos = new Point(485, 75);
		public Point reverseBusEPos = new Point(85, 165);

		/// <summary>
		/// These are the top ends of the vertical buses, which are drawn downward.
		/// </summary>
		Point busCPos = new Point(185, 40);
		Point busDPos = new Point(485, 40);
		Point busEPos = new Point(185, 145);
		
		Point radialLineGroundPos = new Point(485, 135);

		/// <summary>
		/// The Configure methods rebuild these display lists and DrawFigure walks them. Each list
		/// holds boxed structs, and they are cast back in the foreach loops.
		/// </summary>
		ArrayList LineList = new ArrayList();
		ArrayList RectangleList = new ArrayList();
		ArrayList EllipseList = new ArrayList();
		ArrayList FaultList = new ArrayList();
		ArrayList TapList = new ArrayList();

		/// <summary>
		/// The same box type serves as the bounding box for source ellipses and as a breaker
		/// rectangle.
		/// </summary>
		struct Rect
		{
			public int X1, Y1, width, height;
			public string label;
			public Rect(int x, int y, int width, int height, string label)
			{
				this.X1 = x;
				this.Y1 = y;
				this.width = width;
				this.height = height;
				this.label = label;
			}
		}
		struct Lines
		{
			public Point startPt, endPt;
			public Pen pen;
			public Lines(Point startPt, Point endPt, Pen pen)
			{
				this.startPt = startPt;
				this.endPt = endPt;
				this.pen = pen;
			}
		}
		/// <summary>
		/// A single segment of a fault or tap marker. DrawFigure draws the label only for tap
		/// segments.
		/// </summary>
		struct FaultTapLine
		{
			public int x1, y1, x2, y2;
			public Pen pen;
			public string label;
			public FaultTapLine(int x1, int y1, int x2, int y2, Pen pen, string label)
			{
				this.x1 = x1;
				this.y1 = y1;
				this.x2 = x2;
				this.y2 = y2;
				this.pen = pen;
				this.label = label;
			}
		}

		private Pen circlePen, rectanglePen;
		private Font textFont;
		private Brush fillBrush, writeBrush;
		/// <summary>
		/// The pens, brushes and font are created once and shared by every DrawFigure call.
		/// </summary>
		public DrawPowerSystemModel()
		{
			circlePen = new Pen(Color.Black, 2);
			rectanglePen = new Pen(Color.Magenta, 2);
			fillBrush = new SolidBrush(Color.WhiteSmoke);
			writeBrush = new SolidBrush(Color.DarkViolet);
			textFont = new Font("Arial", 8);
		}
		
		/// <summary>
		/// Draws three strokes that narrow by 10 px and step down 5 px. At (485,135) they are 40 px
		/// wide at y 135, 30 px at 140 and 20 px at 145.
		/// </summary>
		private void ConfigureGround(int xPos, int yPos)
		{
			LineList.Add(new Lines(new Point(xPos - 20, yPos), new Point(xPos + 20, yPos), new Pen(Color.Black, 2)));
			LineList.Add(new Lines(new Point(xPos - 15, yPos + 5), new Point(xPos + 15, yPos + 5), new Pen(Color.Black, 2)));
			LineList.Add(new Lines(new Point(xPos - 10, yPos + 10), new Point(xPos + 10, yPos + 10), new Pen(Color.Black, 2)));
		}

		/// <summary>
		/// This also drops the fault and tap markers, so they must be rebuilt after the diagram is
		/// rebuilt.
		/// </summary>
		private void ClearLists()
		{
			LineList.Clear();
			EllipseList.Clear();
			RectangleList.Clear();
			FaultList.Clear();
			TapList.Clear();
		}

		/// <summary>
		/// For reverse bus C at (85,75), a click hits when x is 86 to 184 and y is 70 to 80.
		/// faultPos then keeps the click x but snaps to the bus y.
		/// </summary>
		bool CheckFaultPosInReverseBus(int xMouse, int yMouse, Point reverseBusPos)
		{
			if(xMouse > reverseBusPos.X && xMouse < reverseBusPos.X + ReverseBusLength && yMouse >= reverseBusPos.Y - 5 && yMouse <= reverseBusPos.Y + 5)
			{
				faultPos.X = xMouse;
				faultPos.Y = reverseBusPos.Y;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The hit band is x within 2 px of the bus and y over the full BusHeight. For bus C that
		/// is x 183 to 187 and y 40 to 110. A hit always moves the fault to the bottom end, here
		/// (185,110).
		/// </summary>
		bool CheckFaultPosInBus(int xMouse, int yMouse, Point busPos)
		{
			if(xMouse >= busPos.X - 2&& xMouse <= busPos.X + 2 && yMouse >= busPos.Y && yMouse <= busPos.Y +  BusHeight)
			{
				faultPos.X = busPos.X;
				faultPos.Y = busPos.Y + BusHeight;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Only lineStartPos.Y is used, so the line is assumed horizontal. For CD single, x must be
		/// strictly between 185 and 485 and y 70 to 80, and the fault snaps to y 75.
		/// </summary>
		bool CheckFaultPosInLine(int xMouse, int yMouse, Point lineStartPos, Point lineEndPos)
		{
			if(xMouse > lineStartPos.X && xMouse < lineEndPos.X && yMouse >= lineStartPos.Y - 5  && yMouse <= lineStartPos.Y + 5 )
			{
				faultPos.X = xMouse;
				faultPos.Y = lineStartPos.Y;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Two regions are checked in order. The first is the horizontal branch at y 165, from x
		/// 185 to the tap x, and it is drawn with marker shape 0.
		/// </summary>
		bool CheckFaultPosInTap(int xMouse, int yMouse, Point tapPos)
		{
			if(xMouse >= reverseBusEPos.X + ReverseBusLength && xMouse <= tapPos.X && yMouse >= reverseBusEPos.Y - 5 && yMouse <= reverseBusEPos.Y + 5)
			{
				faultPos.X = xMouse;
				faultPos.Y = reverseBusEPos.Y;
				ConfigureFault(faultPos.X, faultPos.Y, 0);
				return true;
			}
			// The second region is the vertical drop below the tap, within 5 px of the tap x. For
			// tapPosSingle.Y = 75 it needs y strictly between 77 and 155. The fault snaps to the
			// tap x, keeps the click y and uses marker shape 2.
			if(xMouse >= tapPos.X - 5 && xMouse <= tapPos.X + 5 && yMouse > tapPos.Y + 2 && yMouse < tapPos.Y + 80)
			{
				faultPos.X = tapPos.X;
				faultPos.Y = yMouse;
				ConfigureFault(faultPos.X, faultPos.Y, 2);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Builds a five-segment red bolt anchored at the point. Shape 1 rises up and to the right,
		/// shape 2 falls down and to the right, and any other value, including 0, hangs straight
		/// down.
		/// </summary>
		public void ConfigureFault(int pointX, int pointY, int faultIsOn)
		{
			// The list is cleared first, so each call replaces the single marker instead of adding
			// another.
			FaultList.Clear();
			
			//line from right
			if(faultIsOn == 1)
			{
				//red line from right side
				FaultList.Add(new FaultTapLine(pointX,
					pointY,
					pointX + 10,
					pointY - 10,
					new Pen(Color.Red, 2),
					""));
				FaultList.Add(new FaultTapLine(pointX + 10,
					pointY - 10,
					pointX + 3,
					pointY - 10,
					new Pen(Color.Red, 2),
					""));
				FaultList.Add(new FaultTapLine(pointX + 3,
					pointY - 10,
					pointX + 16,
					pointY - 25,
					new Pen(Color.Red, 2),
					""));
				FaultList.Add(new FaultTapLine(pointX + 16,
					pointY - 25,
					pointX + 8,
					pointY - 21,
					new Pen(Color.Red, 2),
					""));
				FaultList.Add(new FaultTapLine(pointX + 16,
					pointY - 25,
					pointX + 15,
					pointY - 15,
					new Pen(Color.Red, 2),
					""));
				return;
			}
			else if(faultIsOn == 2)
			{
				// Shape 2 mirrors shape 1 vertically, so it drops down and to the right from the
				// point.
				FaultList.Add(new FaultTapLine(pointX,
					pointY,
					pointX + 10,
					pointY + 10,
					new Pen(Color.Red, 2),
					""));
				FaultList.Add(new FaultTapLine(pointX + 10,
					pointY + 10,
					pointX + 11,
					pointY + 2,
					new Pen(Color.Red, 2),
					""));
				FaultList.Add(new FaultTapLine(pointX + 11,
					pointY + 2,
					pointX + 23,
					pointY + 12,
					new Pen(Color.Red, 2),
					""));
				FaultList.Add(new FaultTapLine(pointX + 23,
					pointY + 12,
					pointX + 15,
					pointY + 10,
					new Pen(Color.Red, 2),
					""));
				FaultList.Add(new FaultTapLine(pointX + 23,
					pointY + 12,
					pointX + 20,
					pointY + 3,
					new Pen(Color.Red, 2),
					""));
				return;
			}
			// This is the fallback shape for any value other than 1 or 2.
			FaultList.Add(new FaultTapLine(pointX,
				pointY,
				pointX - 3,
				pointY + 10,
				new Pen(Color.Red, 2),
				""));
			FaultList.Add(new FaultTapLine(pointX - 3,
				pointY + 10,
				pointX + 4,
				pointY + 10,
				new Pen(Color.Red, 2),
				""));
			FaultList.Add(new FaultTapLine(pointX + 4,
				pointY + 10,
				pointX - 4,
				pointY + 25,
				new Pen(Color.Red, 2),
				""));
			FaultList.Add(new FaultTapLine(pointX - 4,
				pointY + 25,
				pointX - 6,
				pointY + 20,
				new Pen(Color.Red, 2),
				""));
			FaultList.Add(new FaultTapLine(pointX - 4,
				pointY + 25,
				pointX + 3,
				pointY + 20,
				new Pen(Color.Red, 2),
				""));
			
		}
		/// <summary>
		/// The tap marker is a vertical segment labelled T from the tap point down to the branch y
		/// of 165. A horizontal segment then runs from the end of reverse bus E at x 185 to the tap
		/// x.
		/// </summary>
		public void ConfigureTap(int pointX, int pointY)
		{
			TapList.Clear();
			TapList.Add(new FaultTapLine(pointX,
				pointY,
				pointX,
				reverseBusEPos.Y,
				new Pen(Color.Black, 2),
				"T"));
			TapList.Add(new FaultTapLine(reverseBusEPos.X + ReverseBusLength,
				reverseBusEPos.Y,
				pointX,
				reverseBusEPos.Y,
				new Pen(Color.Black, 2),
				""));
		}

		/// <summary>
		/// The configuration is compared with Configuration values cast to int. The source circles,
		/// reverse buses C and D, and vertical buses C and D are added first, in that order.
		/// </summary>
		public void ConfigureDiagram(int systemConfiguration)
		{
			//Common to all configurations
			//clear all the lists
			ClearLists();
			//Sources
			EllipseList.Add(new Rect(source1Pos.X, source1Pos.Y, 30, 30, "S1"));
			EllipseList.Add(new Rect(source2Pos.X, source2Pos.Y, 30, 30, "S2"));
			//Reverse Buses
			LineList.Add(new Lines(reverseBusCPos, new Point(reverseBusCPos.X + ReverseBusLength, reverseBusCPos.Y), new Pen(Color.Black,2)));
			LineList.Add(new Lines(busCPos, new Point(busCPos.X, busCPos.Y + BusHeight), new Pen(Color.Blue,2)));
			LineList.Add(new Lines(reverseBusDPos, new Point(reverseBusDPos.X + ReverseBusLength, reverseBusDPos.Y), new Pen(Color.Black,2)));
			LineList.Add(new Lines(busDPos, new Point(busDPos.X, busDPos.Y + BusHeight), new Pen(Color.Blue,2)));
			
			// An unmatched value leaves only these common elements in the lists.
			switch(systemConfiguration)
			{
				case (int)Configuration.SingleLine:
					//Definite elements in French Network configuration.
					LineList.Add(new Lines(lineCDStartPosSingle, lineCDEndPosSingle, new Pen(Color.Black,2)));
					RectangleList.Add(new Rect(breakerCPosSingle.X, breakerCPosSingle.Y, 5, 5, "C"));
					RectangleList.Add(new Rect(breakerDPosSingle.X, breakerDPosSingle.Y, 5, 5, "D"));
					break;
				case (int)Configuration.ParallelLine:
					LineList.Add(new Lines(lineABStartPos, lineABEndPos, new Pen(Color.Black,2)));
					RectangleList.Add(new Rect(breakerAPos.X, breakerAPos.Y, 5, 5, "A"));
					RectangleList.Add(new Rect(breakerBPos.X, breakerBPos.Y, 5, 5, "B"));
					LineList.Add(new Lines(lineCDStartPosParallel, lineCDEndPosParallel, new Pen(Color.Black,2)));
					RectangleList.Add(new Rect(breakerCPosParallel.X, breakerCPosParallel.Y, 5, 5, "C"));
					RectangleList.Add(new Rect(breakerDPosParallel.X, breakerDPosParallel.Y, 5, 5, "D"));
					break;
				case (int)Configuration.SingleLineWithTap:
					//Tapped Feeder
					LineList.Add(new Lines(lineCDStartPosSingle, lineCDEndPosSingle, new Pen(Color.Black,2)));
					EllipseList.Add(new Rect(source3Pos.X, source3Pos.Y, 30, 30, "S3"));
					LineList.Add(new Lines(reverseBusEPos, new Point(reverseBusEPos.X + ReverseBusLength, reverseBusEPos.Y), new Pen(Color.Black,2)));
					// Bus E is drawn 40 px long, from y 145 to 185. The hit test still uses the
					// full BusHeight.
					LineList.Add(new Lines(busEPos, new Point(busEPos.X, busEPos.Y + BusHeight - 30), new Pen(Color.Blue,2)));
					//Breakers
					RectangleList.Add(new Rect(breakerCPosSingle.X, breakerCPosSingle.Y, 5, 5, "C"));
					RectangleList.Add(new Rect(breakerDPosSingle.X, breakerDPosSingle.Y, 5, 5, "D"));
					RectangleList.Add(new Rect(breakerEPosSingle.X, breakerEPosSingle.Y, 5, 5, "E"));
					break;
				case (int)Configuration.ParallelLineWithTap:
					//Tapped Parallel Feeders
					LineList.Add(new Lines(lineABStartPos, lineABEndPos, new Pen(Color.Black,2)));
					RectangleList.Add(new Rect(breakerAPos.X, breakerAPos.Y, 5, 5, "A"));
					RectangleList.Add(new Rect(breakerBPos.X, breakerBPos.Y, 5, 5, "B"));
					LineList.Add(new Lines(lineCDStartPosParallel, lineCDEndPosParallel, new Pen(Color.Black,2)));
					RectangleList.Add(new Rect(breakerCPosParallel.X, breakerCPosParallel.Y, 5, 5, "C"));
					RectangleList.Add(new Rect(breakerDPosParallel.X, breakerDPosParallel.Y, 5, 5, "D"));
					EllipseList.Add(new Rect(source3Pos.X, source3Pos.Y, 30, 30, "S3"));
					LineList.Add(new Lines(reverseBusEPos, new Point(reverseBusEPos.X + ReverseBusLength, reverseBusEPos.Y), new Pen(Color.Black,2)));
					LineList.Add(new Lines(busEPos, new Point(busEPos.X, busEPos.Y + BusHeight - 30), new Pen(Color.Blue,2)));
					//Breakers
					RectangleList.Add(new Rect(breakerEPosParallel.X, breakerEPosParallel.Y, 5, 5, "E"));
					break;
				case (int)Configuration.RadialLine:
					//Radial Line with no parallel, T is missing
                    EllipseList.RemoveAt(EllipseList.Count - 1);//Remove S2 from ellipse list
                    LineList.RemoveAt(LineList.Count-1); LineList.RemoveAt(LineList.Count-1);//Remove bus D and reverse bus D lines from line list.
					LineList.Add(new Lines(lineCDStartPosSingle, lineCDEndPosSingle, new Pen(Color.Black,2)));
					// This drop runs from the end of line CD at (485,75) down to the ground symbol
					// at (485,135).
					LineList.Add(new Lines(lineCDEndPosSingle, radialLineGroundPos, new Pen(Color.Black,2)));
					ConfigureGround(radialLineGroundPos.X, radialLineGroundPos.Y);
                    RectangleList.Add(new Rect(breakerCPosSingle.X, breakerCPosSingle.Y, 5, 5, "C"));
					RectangleList.Add(new Rect(breakerDPosSingle.X, breakerDPosSingle.Y, 5, 5, "D"));
					break;
			}
		}
		
		/// <summary>
		/// Items are painted in list order, so fault and tap segments go under the lines, sources
		/// and breakers drawn after them.
		/// </summary>
		public void DrawFigure(Graphics g)
		{
			//Red line from right if required
			foreach(FaultTapLine ft in FaultList)
			{
				g.DrawLine(ft.pen, ft.x1, ft.y1, ft.x2, ft.y2);
			}
			foreach(FaultTapLine ft in TapList)
			{
				g.DrawLine(ft.pen, ft.x1, ft.y1, ft.x2, ft.y2);
				// The label sits 5 px left of and 20 px above the segment's first point, which for
				// the vertical tap segment is above the tap point.
				g.DrawString(ft.label,textFont, writeBrush, (ft.x1 - 5), (ft.y1 - 20));
			}
			foreach(Lines l in LineList)
			{
				g.DrawLine(l.pen, l.startPt, l.endPt);
			}
			foreach(Rect r in EllipseList)
			{
				//Set source configuration
				g.DrawEllipse(circlePen, r.X1, r.Y1, r.width, r.height);
				g.FillEllipse(fillBrush, r.X1, r.Y1, r.width, r.height);
				// The offset of 7 by 8 px places the label roughly inside the 30 px circle.
				g.DrawString(r.label, textFont, writeBrush, (r.X1 + 7), (r.Y1 + 8));
			}
			foreach(Rect r in RectangleList)
			{
				g.DrawRectangle(rectanglePen, r.X1, r.Y1, r.width, r.height);
				g.FillRectangle(fillBrush, r.X1, r.Y1, r.width, r.height);
				// The label goes just below the 5 px box.
				g.DrawString(r.label, textFont, writeBrush, (r.X1 - 1), (r.Y1 + 9));
			}
		}

		/// <summary>
		/// The click has to land 5 px inside either end of a CD line and within 5 px of its y, for
		/// example x 190 to 480 and y 70 to 80 for the single line. Only the tap X and tapAt
		/// change, and the tap marker is not rebuilt. A miss changes nothing.
		/// </summary>
		public void CheckTapLocation(int pointX, int pointY)
		{
			if(pointX >= lineCDStartPosSingle.X + 5 && pointX <= lineCDEndPosSingle.X - 5 && pointY >= lineCDStartPosSingle.Y - 5 && pointY <= lineCDStartPosSingle.Y + 5)
			{
				tapPosSingle.X = pointX;
				tapAt = TapElement.TapAtLineCDSingle;
				return;
			}
			if(pointX >= lineCDStartPosParallel.X + 5 && pointX <= lineCDEndPosParallel.X - 5 && pointY >= lineCDStartPosParallel.Y - 5 && pointY <= lineCDStartPosParallel.Y + 5)
			{
				tapPosParallel.X = pointX;
				tapAt = TapElement.TapAtLineCDParallel;
			}
		}
		
		/// <summary>
		/// Buses C and D are tested first for every configuration. Configurations other than the
		/// four cases below test only those buses. Only the tap and BusT hits rebuild the fault
		/// marker; every other hit just moves faultPos and faultAt.
		/// </summary>
		public bool CheckFaultLocation(int pointX, int pointY, int systemConfiguration)
		{
			//Bus C
			if(CheckFaultPosInBus(pointX, pointY, busCPos))
			{
				faultAt = FaultOn.BusC;
				return true;
			}
			//Bus D
			if(CheckFaultPosInBus(pointX, pointY, busDPos))
			{
				faultAt = FaultOn.BusD;
				return true;
			}
			switch(systemConfiguration)
			{
				case (int)Configuration.SingleLine://French Network							
					//Check line CD single
					if(CheckFaultPosInLine(pointX, pointY, lineCDStartPosSingle, lineCDEndPosSingle))
					{
						faultAt = FaultOn.LineCDSingle;
						return true;
					}
					break;
				case (int)Configuration.ParallelLine:
					//Check line AB
					if(CheckFaultPosInLine(pointX, pointY, lineABStartPos, lineABEndPos))
					{
						faultAt = FaultOn.LineAB;
						return true;
					}
					//Check line CD parallel
					if(CheckFaultPosInLine(pointX, pointY, lineCDStartPosParallel, lineCDEndPosParallel))
					{
						faultAt = FaultOn.LineCDParallel;
						return true;
					}
					break;
				case (int)Configuration.SingleLineWithTap://Tapped Single Feeder
					//Check Wrev E
					if(CheckFaultPosInBus(pointX, pointY, busEPos))
					{
						// CheckFaultPosInBus put the fault at the bus bottom, 215. It is moved up
						// to 175, within the drawn 40 px bus E.
						faultAt = FaultOn.BusE;
						faultPos.Y = busEPos.Y + 30;
						return true;
					}
					// The tap branch is checked before the BusT test below. Its vertical region
					// covers y above tap y + 2, so BusT catches only clicks within 2 px of the
					// line near the tap.
					if(CheckFaultPosInTap(pointX, pointY, tapPosSingle))
					{
						faultAt = FaultOn.LineET;
						return true;
					}
					// The tap is hit-tested as if it were a bus: x within 2 px of the tap, and y
					// from tap y to tap y + 2 once the check above has run.
					if(CheckFaultPosInBus(pointX, pointY, tapPosSingle))
					{
						faultAt = FaultOn.BusT;
						faultPos.Y = tapPosSingle.Y;
						// The marker is anchored at the click x, while faultPos keeps the tap x.
						ConfigureFault(pointX, faultPos.Y, 1);
						return true;
					}
					//Check line CD single
					if(CheckFaultPosInLine(pointX, pointY, lineCDStartPosSingle, lineCDEndPosSingle))
					{
						faultAt = FaultOn.LineCDSingle;
						faultPos.X = pointX;
						faultPos.Y = lineCDStartPosSingle.Y;
						return true;
					}
					break;
				case (int)Configuration.ParallelLineWithTap:
					//Check line AB
					if(CheckFaultPosInLine(pointX, pointY, lineABStartPos, lineABEndPos))
					{
						faultAt = FaultOn.LineAB;
						return true;
					}
					//Check Wrev E
					if(CheckFaultPosInBus(pointX, pointY, busEPos))
					{
						faultAt = FaultOn.BusE;
						faultPos.Y = busEPos.Y + 30;
						return true;
					}
					if(CheckFaultPosInTap(pointX, pointY, tapPosParallel))
					{
						faultAt = FaultOn.LineET;
						return true;
					}
					if(CheckFaultPosInBus(pointX, pointY, tapPosParallel))
					{
						faultAt = FaultOn.BusT;
						faultPos.Y = tapPosParallel.Y;
						ConfigureFault(pointX, faultPos.Y, 1);
						return true;
					}
					//Check line CD parallel
					if(CheckFaultPosInLine(pointX, pointY, lineCDStartPosParallel, lineCDEndPosParallel))
					{
						faultAt = FaultOn.LineCDParallel;
						faultPos.X = pointX;
						faultPos.Y = lineCDStartPosParallel.Y;
						return true;
					}
					break;
			}
			//No place where fault can be initiated
			return false;
		}
		
		/// <summary>
		/// This is the Euclidean distance. For example, (185,75) to (485,75) gives 300.
		/// </summary>
		public double CalculateDistance(Point startPoint, Point endPoint)
		{
			return Math.Abs(Math.Sqrt(Math.Pow((endPoint.X - startPoint.X), 2) + Math.Pow((endPoint.Y - startPoint.Y), 2)));
		}

		/// <summary>
		/// The result is rounded to two decimals, so 100 of 300 gives 33.33. A total of 0 gives
		/// infinity or NaN.
		/// </summary>
		public double CalculatePercentage(double totalDistance, double newDistance)
		{
			return Math.Round((newDistance/totalDistance) * 100, 2);
		}
		
		/// <summary>
		/// For lines, the percentage is the distance from the line start to faultPos over the line
		/// length. The default faultPos (275,75) on CD single gives 90/300 = 30.00. Bus faults
		/// match no case and return the previous value.
		/// </summary>
		public double CalculateFaultPercent(int systemConfiguration)
		{
			switch(faultAt)
			{
				case FaultOn.LineCDSingle :
					percentFault = CalculatePercentage(CalculateDistance(lineCDStartPosSingle, lineCDEndPosSingle),CalculateDistance(lineCDStartPosSingle, faultPos));
					break;
				case FaultOn.LineCDParallel :
					percentFault = CalculatePercentage(CalculateDistance(lineCDStartPosParallel, lineCDEndPosParallel),CalculateDistance(lineCDStartPosParallel, faultPos));
					break;
				case FaultOn.LineAB :
					percentFault = CalculatePercentage(CalculateDistance(lineABStartPos, lineABEndPos),CalculateDistance(lineABStartPos, faultPos));
					break;
				case FaultOn.ReverseBusC :
					// Reverse buses C and E are measured back from their right end, where they
					// meet the bus. A fault at x 110 on C is 25 px from the start, so it reads 75
					// percent.
					percentFault = CalculatePercentage(100, 100 - CalculateDistance(reverseBusCPos, faultPos));
					break;
				case FaultOn.ReverseBusD :
					// Reverse bus D is measured from its left start at x 485, so x 510 reads 25
					// percent.
					percentFault = CalculatePercentage(100, CalculateDistance(reverseBusDPos, faultPos));
					break;
				case FaultOn.ReverseBusE :
					percentFault = CalculatePercentage(100, 100 - CalculateDistance(reverseBusEPos, faultPos));
					break;
				case FaultOn.LineET :
				{
					double L1, L2, L3, L4, L5, L6, L7, L8;
					switch(systemConfiguration)
					{
						case (int)Configuration.SingleLineWithTap://Tapped Feeder
						{
							// The path runs from the end of reverse bus E at (185,165) along the
							// branch to the tap x, then up to the tap. With the tap at (335,75),
							// L1 = 150, L2 = 90 and L3 = 240.
							L1 = CalculateDistance(new Point(reverseBusEPos.X + ReverseBusLength, reverseBusEPos.Y),new Point(tapPosSingle.X, reverseBusEPos.Y));
							L2 = CalculateDistance(new Point(tapPosSingle.X, reverseBusEPos.Y), tapPosSingle);
							L3 = L1 + L2;
							//On line below Wrev B
							if(faultPos.Y < reverseBusEPos.Y)
							{
								// A fault on the vertical part adds the climb from the branch. At
								// (335,120) that is 150 + 45 = 195 of 240, which is 81.25 percent.
								L4 = L1 + CalculateDistance(new Point(tapPosSingle.X, reverseBusEPos.Y), faultPos);
								percentFault = CalculatePercentage(L3, L4);
							}
							else//Fault above Wrev B
							{
								// A fault on the horizontal part uses the straight distance from
								// the branch start. At (245,165) that is 60/240 = 25 percent.
								percentFault = CalculatePercentage(L3, CalculateDistance(new Point(reverseBusEPos.X + ReverseBusLength, reverseBusEPos.Y), faultPos));
							}
						}
							break;
						case (int)Configuration.ParallelLineWithTap://Parallel Tapped Feeders
							// This is the same path calculation using the parallel tap position.
							L5 = CalculateDistance(new Point(reverseBusEPos.X + ReverseBusLength, reverseBusEPos.Y),new Point(tapPosParallel.X, reverseBusEPos.Y));
							L6 = CalculateDistance(new Point(tapPosParallel.X, reverseBusEPos.Y), tapPosParallel);
							L7 = L5 + L6;
							//On line below Wrev B
							if(faultPos.Y < reverseBusEPos.Y)
							{
								L8 = L5 + CalculateDistance(new Point(tapPosParallel.X, reverseBusEPos.Y), faultPos);
								percentFault = CalculatePercentage(L7, L8);
							}
							else//Fault above Wrev B
							{
								percentFault = CalculatePercentage(L7, CalculateDistance(new Point(reverseBusEPos.X + ReverseBusLength, reverseBusEPos.Y), faultPos));
							}
							break;
					}
				}
					break;
			}
			// The returned value is the stored field, so it is the previous result when no case
			// matched.
			return percentFault;
		}
		
		/// <summary>
		/// This is the inverse of SetTapPosition. A tap at x 335 on CD single is 150/300 = 50
		/// percent.
		/// </summary>
		public double CalculateTapPercent()
		{
			switch(tapAt)
			{
				case TapElement.TapAtLineCDSingle :
					percentTap = CalculatePercentage(CalculateDistance(lineCDStartPosSingle, lineCDEndPosSingle),CalculateDistance(lineCDStartPosSingle, tapPosSingle));
					break;
				case TapElement.TapAtLineCDParallel :
					percentTap = CalculatePercentage(CalculateDistance(lineCDStartPosParallel, lineCDEndPosParallel),CalculateDistance(lineCDStartPosParallel, tapPosParallel));
					break;
			}
			return percentTap;
		}

		/// <summary>
		/// tapPos is a percentage along the CD line and is converted by Convert.ToInt32, which
		/// rounds to the nearest integer. For example, 50 gives 185 + 150 = 335. Configurations
		/// without a tap leave the tap unchanged.
		/// </summary>
		public void SetTapPosition(int selectedConfig, float tapPos)
		{
			//Configure tap location
			switch(selectedConfig)
			{
				case (int)Configuration.SingleLineWithTap:
					tapPosSingle.X = lineCDStartPosSingle.X + Convert.ToInt32(tapPos * (CalculateDistance(lineCDStartPosSingle, lineCDEndPosSingle) / 100));
					tapPosSingle.Y = lineCDStartPosSingle.Y;
					ConfigureTap(tapPosSingle.X, tapPosSingle.Y);
					break;
				case (int)Configuration.ParallelLineWithTap:
					tapPosParallel.X = lineCDStartPosParallel.X + Convert.ToInt32(tapPos * (CalculateDistance(lineCDStartPosParallel, lineCDEndPosParallel) / 100));
					tapPosParallel.Y = lineCDStartPosParallel.Y;
					ConfigureTap(tapPosParallel.X, tapPosParallel.Y);
					break;
			}
		}

		/// <summary>
		/// faultLoc is a percentage along the element, the inverse of CalculateFaultPercent. The
		/// bus and reverse bus C and D cases apply to every configuration, and the switch then
		/// handles the elements of each layout.
		/// </summary>
		public void SetFaultPosition(int selectedConfig, FaultOn faultOn, float faultLoc)
		{
			// This selects the ConfigureFault shape: 0 hangs down, 1 is at the tap and 2 is on the
			// vertical tap drop.
			int line = 0;
			if(faultOn == FaultOn.BusC)
			{
				faultPos = new Point(busCPos.X, busCPos.Y + 70);
			}
			if(faultOn == FaultOn.BusD)
			{
				faultPos = new Point(busDPos.X, busDPos.Y + 70);
			}
			if(faultOn == FaultOn.ReverseBusC)
			{
				// The multiply by 100 and divide by 100 leaves the value unchanged, so x = 85 +
				// (100 − faultLoc), and 75 gives x 110. This inverts the measurement from the
				// right end.
				faultPos.X = reverseBusCPos.X + Convert.ToInt32((100 - faultLoc)* 100 / 100.0f);
				faultPos.Y = reverseBusCPos.Y;
			}
			if(faultOn == FaultOn.ReverseBusD)
			{
				faultPos.X = reverseBusDPos.X + Convert.ToInt32((faultLoc)* 100 / 100.0f);
				faultPos.Y = reverseBusCPos.Y;
			}
			double L1, L2, L3, L4, L5, L6, L7, L8;

			switch(selectedConfig)
			{
				case (int)Configuration.SingleLine:
					if(faultOn == FaultOn.LineCDSingle)
					{
						// 30 percent gives 185 + 90 = 275.
						faultPos.X = lineCDStartPosSingle.X + Convert.ToInt32(faultLoc * (CalculateDistance(lineCDStartPosSingle, lineCDEndPosSingle)/ 100));
						faultPos.Y = lineCDStartPosSingle.Y;
					}
					break;
				case (int)Configuration.ParallelLine:
					if(faultOn == FaultOn.LineAB)
					{
						faultPos.X = lineABStartPos.X + Convert.ToInt32(faultLoc * (CalculateDistance(lineABStartPos, lineABEndPos)/ 100));
						faultPos.Y = lineABStartPos.Y;
					}
					if(faultOn == FaultOn.LineCDParallel)
					{
						faultPos.X = lineCDStartPosParallel.X + Convert.ToInt32(faultLoc * (CalculateDistance(lineCDStartPosParallel, lineCDEndPosParallel)/ 100));
						faultPos.Y = lineCDStartPosParallel.Y;
					}
					if(faultOn == FaultOn.BusA)
					{
						// Bus A and bus B faults are placed at the bottom ends of bus C and bus D.
						faultPos = new Point(busCPos.X, busCPos.Y + 70);
					}
					if(faultOn == FaultOn.BusB)
					{
						faultPos = new Point(busDPos.X, busDPos.Y + 70);
					}
					break;
				case (int)Configuration.SingleLineWithTap:
					if(faultOn == FaultOn.LineCDSingle)
					{
						faultPos.X = lineCDStartPosSingle.X + Convert.ToInt32(faultLoc * (CalculateDistance(lineCDStartPosSingle, lineCDEndPosSingle)/ 100));
						faultPos.Y = lineCDStartPosSingle.Y;
					}
					if(faultOn == FaultOn.BusT)
					{
						faultPos = new Point(tapPosSingle.X, tapPosSingle.Y);
						line = 1;
					}
					if(faultOn == FaultOn.BusE)
					{
						faultPos = new Point(busEPos.X, busEPos.Y + 30);
					}
					if(faultOn == FaultOn.ReverseBusE)
					{
						faultPos.X = reverseBusEPos.X + Convert.ToInt32((100 - faultLoc)* 100 / 100.0f);
						faultPos.Y = reverseBusEPos.Y;
					}
					if(faultOn == FaultOn.LineET)
					{
						L1 = CalculateDistance(new Point(reverseBusEPos.X + ReverseBusLength, reverseBusEPos.Y),new Point(tapPosSingle.X, reverseBusEPos.Y));
						L2 = CalculateDistance(new Point(tapPosSingle.X, reverseBusEPos.Y), tapPosSingle);
						L3 = L1 + L2;
						// L4 is the share of the path taken by the horizontal branch. For L1 = 150
						// and L3 = 240 it is 62.5, the switch point between the two legs.
						L4 = CalculatePercentage(L3, L1);
						if(faultLoc <= L4)
						{
							// 25 percent gives 185 + 0.25 × 240 = 245 on the branch.
							faultPos.X = (reverseBusEPos.X + ReverseBusLength) + Convert.ToInt32((faultLoc/100.0f) * L3);
							faultPos.Y = reverseBusEPos.Y;
						}
						if(faultLoc > L4)
						{
							faultPos.X = tapPosSingle.X;
							// 81.25 percent gives 165 − 18.75 percent of 240, which is 165 − 45 =
							// 120, on the vertical drop below the tap.
							faultPos.Y = reverseBusEPos.Y - Convert.ToInt32(((faultLoc - L4)/100.0)*L3);
							line = 2;
						}
					}
					break;
				case (int)Configuration.ParallelLineWithTap:
					if(faultOn == FaultOn.LineAB)
					{
						faultPos.X = lineABStartPos.X + Convert.ToInt32(faultLoc * (CalculateDistance(lineABStartPos, lineABEndPos)/ 100));
						faultPos.Y = lineABStartPos.Y;
					}
					if(faultOn == FaultOn.LineCDParallel)
					{
						faultPos.X = lineCDStartPosParallel.X + Convert.ToInt32(faultLoc * (CalculateDistance(lineCDStartPosParallel, lineCDEndPosParallel)/ 100));
						faultPos.Y = lineCDStartPosParallel.Y;
					}
					if(faultOn == FaultOn.BusA)
					{
						faultPos = new Point(busCPos.X, busCPos.Y + 70);
					}
					if(faultOn == FaultOn.BusB)
					{
						faultPos = new Point(busDPos.X, busDPos.Y + 70);
					}
					if(faultOn == FaultOn.BusT)
					{
						faultPos = new Point(tapPosParallel.X, tapPosParallel.Y);
						line = 1;
					}
					if(faultOn == FaultOn.BusE)
					{
						faultPos = new Point(busEPos.X, busEPos.Y + 30);
					}
					if(faultOn == FaultOn.ReverseBusE)
					{
						faultPos.X = reverseBusEPos.X + Convert.ToInt32((100 - faultLoc)* 100 / 100.0f);
						faultPos.Y = reverseBusEPos.Y;
					}
					if(faultOn == FaultOn.LineET)
					{
						L5 = CalculateDistance(new Point(reverseBusEPos.X + ReverseBusLength, reverseBusEPos.Y),new Point(tapPosParallel.X, reverseBusEPos.Y));
						L6 = CalculateDistance(new Point(tapPosParallel.X, reverseBusEPos.Y), tapPosParallel);
						L7 = L5 + L6;
						L8 = CalculatePercentage(L7, L5);
						if(faultLoc <= L8)
						{
							faultPos.X = (reverseBusEPos.X + ReverseBusLength) + Convert.ToInt32((faultLoc/100.0f) * L7);
							faultPos.Y = reverseBusEPos.Y;
						}
						if(faultLoc > L8)
						{
							faultPos.X = tapPosParallel.X;
							faultPos.Y = reverseBusEPos.Y - Convert.ToInt32(((faultLoc - L8)/100.0)*L7);
							line = 2;
						}
					}
					break;
			}
			// The marker is always rebuilt. An unmatched faultOn redraws it, with shape 0, at the
			// unchanged faultPos.
			ConfigureFault(faultPos.X, faultPos.Y, line);
		}
	}
}
