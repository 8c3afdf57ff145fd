/*
 * A serializable choice of user reporting platform: default or async.
 */
using System;

[Serializable]
public enum UserReportingPlatformType {
    Default,
    Async
}
