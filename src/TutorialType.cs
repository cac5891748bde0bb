/// <summary>
/// An enum naming the kinds of tutorial the game can show.
/// </summary>
public enum TutorialType
{
	accelerate,
	explode,
	hit,
	turn
}
