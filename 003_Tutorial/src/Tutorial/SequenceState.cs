/*
 * The five states a tutorial sequence can be in, including ended and canceled.
 */
namespace Tutorial
{
    public enum SequenceState { Prepared, Active, StageCompleted, Ended, Canceled }
}
