/// <summary>
/// A second dialogue box of the same kind.
/// </summary>
public class AltDialogueTextList : DialogueTextList
{
}
