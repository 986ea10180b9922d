/*
 * Wraps Unity's GUILayout begin and end calls in delegates. Each delegate opens a layout group,
 * runs the given action to fill it, then closes the group, so the begin and end calls stay paired
 * around the block.
 */
using UnityEngine;
public static class GuiX
{
	public static System.Action < System.Action > Horizontal =
		( System.Action horizontalBlockActions ) => {
			GUILayout.BeginHorizontal();
			horizontalBlockActions();
			GUILayout.EndHorizontal();
		};
	
	public static System.Action < System.Action > Vertical =
		( System.Action verticalBlockActions ) => {
			GUILayout.BeginVertical();
			verticalBlockActions();
			GUILayout.EndVertical();
		};
	
	public static System.Action < GUIStyle, System.Action > VerticalStyled =
		( GUIStyle blockStyle, System.Action verticalBlockActions ) => {
			// A null style falls back to the unstyled BeginVertical overload.
			if ( blockStyle == null )
				GUILayout.BeginVertical();
			else
				GUILayout.BeginVertical( blockStyle );
			verticalBlockActions();
			GUILayout.EndVertical();
		};
}
