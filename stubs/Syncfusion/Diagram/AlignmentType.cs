// Stand-in for AlignmentType (Essential Diagram), which the library declares outside any namespace: where the nodes
// of a diagram's model are aligned. The stand-in draws nodes where they are placed, whatever the alignment.
public enum AlignmentType
{
	Top,
	Bottom,
	Left,
	Right,
	Center,
	Middle,
	CustomPoint
}
