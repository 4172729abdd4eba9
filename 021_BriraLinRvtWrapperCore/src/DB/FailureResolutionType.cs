/*
 * Kinds of failure resolution, from creating, deleting or moving elements to saving the document;
 * Default is 0.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum FailureResolutionType
	{
		Default = 0,
		CreateElements = 1,
		DeleteElements = 2,
		SkipElements = 3,
		MoveElements = 4,
		FixElements = 5,
		DetachElements = 6,
		QuitEditMode = 7,
		UnlockConstraints = 8,
		SetValue = 9,
		SaveDocument = 10,
		ShowElements = 11,
		Others = 12,
	}
}
