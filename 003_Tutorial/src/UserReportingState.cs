/// <summary>
/// The steps of user reporting: idle, creating a report, showing the form, submitting it.
/// </summary>
public enum UserReportingState {
    Idle,
    CreatingUserReport,
    ShowingForm,
    SubmittingForm
}
