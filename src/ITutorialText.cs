/// <summary>
/// A text shown once on first open, which then changes an event.
/// </summary>
public interface ITutorialText
{
	string SaveName { get; set; }
	string TutorialText { get; }
	string EventToChange { get; }
	string EventNewState { get; }
	bool EnableTutorialText { get; }
}
