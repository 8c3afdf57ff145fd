namespace Tutorial
{
    /// <summary>
    /// The cursor over a sequence's steps: Load moves it to the next step and keeps the sequence's
    /// step index in line; step is null once the last step is past (or a step has no value).
    /// </summary>
    public class StepsController
    {
        private readonly Sequence _sequence;

        public int current = -1;
        public Step step;

        public StepsController(Sequence sequence)
        {
            _sequence = sequence;
        }

        public void Load()
        {
            current++;
            _sequence.step = current;
            TutorialSteps steps = _sequence.data != null ? _sequence.data.steps : null;
            step = steps != null && current < steps.Count ? steps[current].GetValue() : null;
        }
    }
}
