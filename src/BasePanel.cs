using UnityEngine;

/// <summary>
/// What every panel is. The navigation controller keeps the state that each panel on its stack
/// was pushed for.
/// </summary>
public class BasePanel : MonoBehaviour
{
	public GameNavigationController.GameState state;
}
