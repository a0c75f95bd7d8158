using UnityEngine;
using MadLevelManager;


/// <summary>
/// Button targets for moving between the named menu scenes.
/// </summary>
public class NavigationManager : MonoBehaviour
{

		/// <summary>
		/// Navigations to main menu
		/// </summary> 
		public void NavigationToMain ()
		{
			// The name must match a level name in the Mad Level Manager configuration exactly.
			MadLevel.LoadLevelByName ("Main Menu");	
		}

		/// <summary>
		/// Navigates to level select.
		/// </summary> 
		public void NavigateToLevelSelect ()
		{
				MadLevel.LoadLevelByName ("Level Select");	
		}
}
