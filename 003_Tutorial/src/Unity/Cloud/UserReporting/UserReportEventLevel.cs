/*
 * The severity of a user report event: info, success, warning or error.
 */
namespace Unity.Cloud.UserReporting {
public enum UserReportEventLevel {
    Info,
    Success,
    Warning,
    Error
}
}
