namespace jaltaVan
{
    /// <summary>Runs when OK (or Cancel) reaches the last control of a chain.</summary>
    public delegate void DelegatePerformNext();

    /// <summary>
    /// A control that takes part in the OK/Cancel chain of a form: OK and Cancel travel along the wired
    /// controls (Wire_Next) and the last one runs its PerformNextDelegate(Cancel).
    /// </summary>
    public interface IHandles_Buttons
    {
        void Wire(IHandles_Buttons prev);
        void Wire_Next(IHandles_Buttons next);
        void Unwire();
        void PerformOk();
        void PerformCancel();
        DelegatePerformNext PerformNextDelegate { get; set; }
        DelegatePerformNext PerformNextDelegateCancel { get; set; }
    }

    /// <summary>Measurement dialog finished (okay = accepted).</summary>
    public delegate void DialogFinished_delegate(bool okay);

    /// <summary>The measurement dialog asks its host for the next reading.</summary>
    public delegate void GetNewValue_delegate();
}
