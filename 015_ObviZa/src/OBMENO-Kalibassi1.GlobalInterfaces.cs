/*
 * Declares IKalibassi, whose implementer is initialized with a machine and language code, receives
 * finished measurements together with a standard deviation, and receives reference point
 * coordinates. Each of its eight On... methods is paired with an event whose delegate type is
 * declared below, so an implementation raises that event to its subscribers from the matching
 * On... method.
 */
namespace ObviZa
	{
	internal interface IKalibassi
		{
		bool Initialize(string machine, string languageCode);

		/// <summary>
		/// The bool result lets the caller learn whether the measurement was accepted.
		/// </summary>
		bool MeasurementFinished(sData data, double stdDev);

		void CheckPreviousCalibration();

		void SetReferencePoint(double x, double y, double z);

		// RefPt
		void OnReferencePointDefineStart();
		event ReferencePointDefineStartEventHandler ReferencePointDefineStart;

		// RefPtFromList
		void OnReferencePointFromListDefineStart();
		event ReferencePointFromListDefineStartEventHandler ReferencePointFromListDefineStart;

		void OnPointDefineStart(string id);
		event PointDefineStartEventHandler PointDefineStart;

		void OnKbExit();
		event KbExitEventHandler KbExit;

		void OnKbCancel();
		event KbCancelEventHandler KbCancel;

		void OnPolyCoefficientsSaved();
		event PolyCoefficientsSavedEventHandler PolyCoefficientsSaved;

		void OnChangeBucketTipLocation(eBucketTipLocation tiplocation);
		event ChangeBucketTipLocationEventHandler ChangeBucketTipLocation;

		void OnResetAndStartNew();
		event ResetAndStartNewEventHandler ResetAndStartNew;
		}

	// delegates
	public delegate void ReferencePointDefineStartEventHandler();
	public delegate void ReferencePointFromListDefineStartEventHandler();
	/// <summary>
	/// Only PointDefineStart and ChangeBucketTipLocation pass data to subscribers; the other six
	/// handlers take no arguments.
	/// </summary>
	public delegate void PointDefineStartEventHandler(string id);
	public delegate void KbExitEventHandler();
	public delegate void KbCancelEventHandler();
	public delegate void PolyCoefficientsSavedEventHandler();
	public delegate void ChangeBucketTipLocationEventHandler(eBucketTipLocation tiplocation);
	public delegate void ResetAndStartNewEventHandler();
	}
