/*
 * Declares the enumerations shared across the namespace, from direction and workflow steps to tip
 * locations, corner sets and button states.
 */
namespace ObviZa
	{
	public enum eFromTo { leftRight, rightLeft };
	internal enum eMessungZustand { messungStarted, messungFinished, none };
	internal enum eDataListEditMode { append, insert };

	internal enum eWorkflow
		{
		init = 0,
		cotinueInit,
		referencePointDefined,
		first,
		second,
		ge3,
		leftRight,
		rightLeft,
		end
		}
	public enum eBucketTipLocation { left, mid, right, bucketArrowandTip, unten, poo, roo };

	/// <summary>
	/// Corners is a bit set whose values combine with |, so All is 15 and TopLeft|BottomRight is 9.
	/// </summary>
	[System.Flags]
	public enum Corners
		{
		None			= 0,
		TopLeft			= 1,
		TopRight		= 2,
		BottomLeft		= 4,
		BottomRight		= 8,

		All				=TopLeft|TopRight|BottomLeft|BottomRight
		}
	public enum CustomButtonState
		{
		Normal		= 1,
		Hot			= 2,
		Pressed		= 3,
		Disabled	= 4,
		Focused		= 5
		}
	}
